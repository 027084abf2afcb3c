/*
 * Builds the score screens and the menu's extras: a leaderboard sprite button and a zero-scaled
 * internet dialog for the menu, the game-over controller with its four panel roots, and the
 * leaderboard scene. SpriteButton makes tappable sprites that show the first sprite from an array
 * Fill gives the script. Texts makes the five rows of text that ToDayScore gets per column.
 */
using UnityEngine;

/// <summary>GameOver, LeaderBoard and Menu's leaderboard button and internet dialog, as ../shared/scenes.md lists them.</summary>
public static partial class Scenes
{
    /// <summary>A sprite the player taps (the engine's mouse picking finds it by its collider).</summary>
    static void SpriteButton<T>(string name, string tag, System.Func<T, Sprite[]> sprites, GameObject parent = null) where T : Component, new()
    {
        GameObject go = Obj(name, parent, tag);
        // A default BoxCollider is what lets the engine's picking find the sprite.
        go.AddComponent<BoxCollider>();
        // Fill makes each empty Sprite[] field {field + "Up", field + "Down"}, so index 0 is the
        // Up sprite; for example, leaderButton shows leaderButtonUp.
        go.AddComponent<SpriteRenderer>().sprite = sprites(Fill(go.AddComponent<T>()))[0];
    }

    static void MenuExtras()
    {
        SpriteButton<LeaderBoardButton>("Leader", "Leader", b => b.leaderButton);
        GameObject dialog = Obj("internetDialog");
        // Game.Tap skips an object when it or any parent has zero x scale, so NoThanks and OK
        // cannot be tapped until the dialog is scaled up; until then Game.Screen reports the
        // dialog as scale 0.
        dialog.transform.localScale = Vector3.zero;
        dialog.AddComponent<TurnOnInternet>();
        SpriteButton<SpriteButton>("NoThanks", "NoThanks", b => b.Button_Sprite, dialog);
        SpriteButton<SpriteButton>("OK", "OK", b => b.Button_Sprite, dialog);
    }

    static TextMesh[] Texts(string name, GameObject parent)
    {
        // Five rows named name0 to name4, all under the given parent.
        var texts = new TextMesh[5];
        for (int i = 0; i < texts.Length; i++) texts[i] = Add<TextMesh>(name + i, parent);
        return texts;
    }

    static void GameOver()
    {
        GameObject controller = Obj("Controller");
        SubmitScore submit = controller.AddComponent<SubmitScore>();
        controller.AddComponent<InternetPingScript>();
        // Only gameOverParent starts active; the user-name, final-leaderboard and no-internet
        // objects stay hidden until activated.
        submit.gameOverParent = Obj("gameOverParent");
        submit.userNameParent = Obj("userNameParent", active: false);
        submit.finalLeaderboardPArent = Obj("finalLeaderboardPArent", active: false);
        submit.noInternetObj = Obj("noInternetObj", active: false);
        submit.noInternetObj.AddComponent<SpriteRenderer>().sprite = new Sprite("noInternetObj");
        // Passing gameOverParent makes the objects Fill creates for these three scripts its
        // children.
        Fill(controller.AddComponent<DisplayingScore>(), submit.gameOverParent);
        Fill(controller.AddComponent<HighscoreScript>(), submit.gameOverParent);
        GameOverScript buttons = Fill(controller.AddComponent<GameOverScript>(), submit.gameOverParent);
        buttons.button.texture = buttons.buttonUp;
        buttons.menubutton.texture = buttons.MenuUp;
        buttons.submitbutton.texture = buttons.SubmitUp;

        // enterNo and eneteNoClose are linked before Fill, so Fill leaves them. The prompt and
        // close button sit under enterNo, which is inactive inside an inactive parent.
        GettingPlayerDetails details = submit.userNameParent.AddComponent<GettingPlayerDetails>();
        details.enterNo = Obj("enterNo", submit.userNameParent, active: false);
        Add<TextMesh>("enterNumberPrompt", details.enterNo).text = "enter a 10 digit number";
        details.eneteNoClose = Gui("eneteNoClose", details.enterNo);
        details.submitScoreScript = submit;
        Fill(details, submit.userNameParent);

        // Fill returns the script it filled, so close is the CloseLeaderboard whose closeButton
        // then takes the closeUP art.
        CloseLeaderboard close = Fill(submit.finalLeaderboardPArent.AddComponent<CloseLeaderboard>(), submit.finalLeaderboardPArent);
        close.closeButton.texture = close.closeUP;
        ToDayScore today = submit.finalLeaderboardPArent.AddComponent<ToDayScore>();
        // Three columns of five rows: todayName0 to 4, todayPhone0 to 4 and todayScore0 to 4.
        today.UserName = Texts("todayName", submit.finalLeaderboardPArent);
        today.PhoneNo = Texts("todayPhone", submit.finalLeaderboardPArent);
        today.Score = Texts("todayScore", submit.finalLeaderboardPArent);
    }

    static void LeaderBoard()
    {
        // These three scripts are filled with no parent, so their objects sit at the scene root.
        Fill(Add<YesterDayScore>("YesterDayScore"));
        Fill(Add<CrossButton>("CrossButton"));
        Fill(Add<BackButton>("BackButton"));
        GameObject banner = Obj("noInternetBanner");
        // Like the internet dialog, the banner starts at zero scale and is reported as scale 0.
        banner.transform.localScale = Vector3.zero;
        banner.AddComponent<NoInternetBG>();
    }
}
