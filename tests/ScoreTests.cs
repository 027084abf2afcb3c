/*
 * These tests cover what follows a run's end: the GameOver screen, high-score and diamond storage,
 * the score-entry form, the leaderboards and the interstitial ad. The shared score server reads
 * and writes the `scores` file, which holds one tab-separated line per entry: date, a tag, name,
 * phone and score. The tests seed that file, submit through the form and read the leaderboard
 * texts back. Tests that stop the server restart it in `finally`, because every test class shares
 * the one static server.
 */
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>The game-over screen, score submission, the leaderboard, internet notices and the interstitial ad.</summary>
public class ScoreTests : Play
{
    static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
    /// <summary>
    /// Formats a date `daysAgo` days before today as yyyy-MM-dd, the date form used in the `scores`
    /// file.
    /// </summary>
    static string Day(int daysAgo) { return DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd"); }

    /// <summary>A run that ends with no diamond to spend, into the GameOver screen.</summary>
    void RunEnds(params string[] savedPrefs)
    {
        PlayGame(savedPrefs);
        Do("wait 2");
        // Setting health to 0 ends the run; the GameOver scene must be loaded 3.1 s later.
        Health.health_Count = 0;
        Do("wait 3.1");
        Assert.Equal("GameOver", Level);
    }

    void Submit(string name, string phone)
    {
        // `submitbutton` opens the form and `submitButton` sends it; these are two different
        // objects.
        Do("tap submitbutton", "tap userNameInput", "type " + name, "tap phoneNoInput", "type " + phone, "tap submitButton");
    }

    [Fact]
    public void TheGameOverScreenShowsTheRunStoresTheHighScoreAndDiamondsAndLeads()
    {
        PlayGame();
        Do("wait 2");
        Health.health_Count = 0;
        // Tapping `cross` on the first death passes on the offer, and the run goes to GameOver
        // with the diamond stored in `dv`.
        Do("tap cross", "wait 3");
        int score = ScoreCounts.Score_Value;
        Assert.Equal("GameOver", Level);
        Assert.Equal(score.ToString(), Text("score_Text"));
        Assert.Equal(ScoreCounts.CoinsCount.ToString(), Text("Coins_Text"));
        Assert.Equal("0", Text("Enemy_Text"));
        Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(score.ToString(), Text("highScoreText"));
        Assert.Equal(1, PlayerPrefs.GetInt("dv"));
        Do("tap button");
        Assert.Equal("GameScene", Level);
        // `button` starts a new run that carries the stored diamond, shown by `diamondsc` being 1.
        Assert.Equal(1, (int)ScoreCounts.diamondsc);

        Health.health_Count = 0;
        // `saveme` spends the diamond to continue. The second death then reaches GameOver, `dv`
        // drops to 0 and the high score stays as it was.
        Do("tap saveme", "wait 0.1");
        Health.health_Count = 0;
        Do("wait 3.1", "tap menubutton");
        Assert.Equal("Menu", Level);
        Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("dv"));
        Do("tap playButton", "wait 2");
        Assert.Equal(0, (int)ScoreCounts.diamondsc);
        Health.health_Count = 0;
        Do("wait 3.1", "key Escape");
        Assert.Equal("Menu", Level);
    }

    [Fact]
    public void TheEntryReachesTheServerAndTodaysTopFiveShowWithMaskedPhones()
    {
        File.WriteAllText(scores, "");
        RunEnds("firstGame=1");
        // The two seeded lines are added after the run ends. Yesterday's entry has the higher
        // score but must not appear in today's list; today's 999999 ranks first.
        File.AppendAllText(scores, Day(0) + "\tomnew\tBea\t9123456789\t999999\n" + Day(1) + "\tomnew\tOld\t9000000000\t1000000\n");
        int score = ScoreCounts.Score_Value;
        Submit("Asha", "9876543210");
        Do("wait 0.1");
        Assert.Contains(Day(0) + "\tomnew\tAsha\t9876543210\t" + score, File.ReadAllText(scores));
        Assert.True(Shown("finalLeaderboardPArent"));
        Assert.Equal("Bea", Text("todayName0"));
        // Phones show their first two and last two digits with six x's between them, so 9123456789
        // becomes 91xxxxxx89.
        Assert.Equal("91xxxxxx89", Text("todayPhone0"));
        Assert.Equal("Asha", Text("todayName1"));
        Assert.Equal("98xxxxxx10", Text("todayPhone1"));
        Assert.Equal(score.ToString(), Text("todayScore1"));
        Do("tap closeButton");
        Assert.True(Shown("gameOverParent"));
        Assert.False(Shown("finalLeaderboardPArent"));
    }

    [Fact]
    public void APhoneUnderTenDigitsAsksForTheNumberAndLongerInputIsCutToTen()
    {
        RunEnds("firstGame=1");
        // A five-digit phone shows the `enterNo` notice and clears both fields, while the form
        // stays open.
        Submit("Asha", "98765");
        Assert.True(Shown("enterNo"));
        Assert.Equal("", Text("playerName"));
        Assert.Equal("", Text("playerNo"));
        Assert.True(Shown("userNameParent"));
        Do("tap eneteNoClose");
        Assert.False(Shown("enterNo"));
        Do("tap userNameInput", "type Alexandrina Rose", "tap phoneNoInput", "type 987654321012");
        // Longer input is cut to ten characters: "Alexandrina Rose" becomes "Alexandrin", and a
        // twelve-digit phone keeps its first ten digits.
        Assert.Equal("Alexandrin", SubmitScore.player_Name);
        Assert.Equal("9876543210", Text("playerNo"));
    }

    [Fact]
    public void WithNoConnectionSubmitShowsTheNoticeOverTheGameOverPanel()
    {
        server.Stop();
        try
        {
            RunEnds("firstGame=1");
            Submit("Asha", "9876543210");
        }
        finally { server.Start(); }
        Assert.Equal("noInternetObj", Game.Screen()["noInternetObj"]);
        Assert.True(Shown("gameOverParent"));
        Assert.False(Shown("finalLeaderboardPArent"));
        // With no connection, nothing is written to the `scores` file.
        Assert.Equal("", File.ReadAllText(scores));
    }

    [Fact]
    public void TheQuitDialogShowsOnTheFirstMenuVisitOnlyAndItsButtonsHideItOrQuit()
    {
        Launch();
        Do("wait 6");
        Assert.Equal(1, Find("internetDialog").transform.localScale.x);
        Do("tap NoThanks");
        Assert.Equal(0, Find("internetDialog").transform.localScale.x);
        Assert.False(Engine.quit);
        Do("tap aboutButton", "key Escape");
        // Coming back from About does not bring the dialog back. Only a fresh `Launch` shows it
        // again, and `OK` then quits.
        Assert.Equal(0, Find("internetDialog").transform.localScale.x);
        Launch();
        Do("wait 6", "tap OK");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheLeaderboardShowsYesterdaysWinnerAndEachBackWayReturnsToTheMenu()
    {
        Launch();
        // Of yesterday's two entries, only Mina's 7000 with the `omnew` tag is shown. Today's
        // 90000 is left out because of its date.
        File.WriteAllText(scores, Day(1) + "\trunner\tRavi\t9123456789\t5000\n" + Day(1) + "\tomnew\tMina\t9988776655\t7000\n" + Day(0) + "\tomnew\tToday\t9000000000\t90000\n");
        Do("wait 6", "tap Leader", "wait 0.1");
        Assert.Equal("LeaderBoard", Level);
        Assert.Equal("Mina", Text("UserName"));
        Assert.Equal("99xxxxxx55", Text("PhoneNo"));
        Assert.Equal("7000", Text("Score"));
        Assert.Equal("Mina", Text("yesterdayWinner"));
        Assert.Equal(1, Find("noInternetBanner").transform.localScale.x);
        Do("tap cross");
        Assert.Equal("Menu", Level);
        Do("tap Leader", "tap backButton");
        Assert.Equal("Menu", Level);
        Do("tap Leader", "key Escape");
        Assert.Equal("Menu", Level);

        server.Stop();
        // With the server down, opening the leaderboard logs "No Internet" and leaves the name
        // field empty.
        try { Do("tap Leader", "wait 0.1"); }
        finally { server.Start(); }
        Assert.Contains("No Internet", log.ToString());
        Assert.Equal("", Text("UserName"));
    }

    [Fact]
    public void AnInterstitialIsLoadedOutsideGameOverShownOnceThereAndDestroyedOnQuit()
    {
        RunEnds("firstGame=1");
        Do("wait 1");
        string seen = log.ToString();
        Assert.Contains("HandleInterstitialLoaded", seen);
        // The ad opens exactly once on GameOver, and only after it has loaded.
        Assert.Single(seen.Split('\n'), l => l.StartsWith("HandleInterstitialOpened"));
        Assert.True(seen.IndexOf("HandleInterstitialLoaded") < seen.IndexOf("HandleInterstitialOpened"));
        Do("tap menubutton");
        // Leaving GameOver loads a second ad, which `interstitial` then holds. Quitting must leave
        // that ad no longer loaded.
        Assert.Equal(2, log.ToString().Split("HandleInterstitialLoaded").Length - 1);
        var ad = (InterstitialAd)typeof(CallingAds).GetField("interstitial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(CallingAds.Instance);
        Assert.True(ad.IsLoaded());
        Do("key Escape");
        Assert.True(Engine.quit);
        Assert.False(ad.IsLoaded());
    }
}
