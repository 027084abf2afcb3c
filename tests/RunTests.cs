/*
 * These tests check the running game: speed, camera follow, lane changes, jump, slide, attack, the
 * timed speed-ups, pause, the HUD and scoring. Each test enters GameScene through `PlayGame`. Most
 * read positions and animator triggers after timed waits. Tests that need a long, undisturbed run
 * first call `ClearRoad` so nothing spawns in the runner's way.
 */
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    [Fact]
    public void TheRunnerRunsChangesLaneJumpsSlidesAndAttacks()
    {
        PlayGame();
        foreach (string generator in new[] { "CoinGenerator", "EnemyGenerator", "JeepPowerInvoker", "Obstacles", "Obstacles_Vehicles" })
            Assert.True(Find(generator).activeInHierarchy, generator);
        // The speed starts at 15, so one second of running should move the runner about 15 units
        // along z; the range 14.5 to 15.5 leaves room for frame timing.
        Assert.Equal(15, Script<PlayerMotion>().PlayerSpeed);
        Assert.NotEqual(0, PlayerPrefs.GetInt("Tutorial"));
        float z = At("Player").z;
        Do("wait 1");
        Assert.InRange(At("Player").z - z, 14.5f, 15.5f);
        // The camera follows the runner, staying between 6 and 7 units behind it.
        Assert.InRange(At("Main Camera").z, At("Player").z - 7f, At("Player").z - 6f);

        Do("swipe left", "wait 0.5");
        Assert.Equal(-2, At("Player").x, 1);
        // A second left swipe from x -2 leaves the runner at -2, so the lanes are -2, 0 and 2 and
        // the outer lanes clamp.
        Do("swipe left", "wait 0.5");
        Assert.Equal(-2, At("Player").x, 1);
        Do("swipe right", "wait 0.5", "swipe right", "wait 0.5");
        Assert.Equal(2, At("Player").x, 1);
        Do("swipe up", "swipe down");
        Assert.True(Triggered("Player", "Jump") && Triggered("Player", "Scroll"));
        Do("tap hitButton");
        Assert.True(Triggered("Player", "AttackLeft"));
        // The sword's collider is enabled only while the attack is live and is turned off again
        // within 0.6 s.
        Assert.True(Find("Sword").GetComponent<BoxCollider>().enabled);
        Do("wait 0.6");
        Assert.False(Find("Sword").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void TheKeysDoTheSameOnADesktop()
    {
        PlayGame();
        // On a desktop platform, LeftArrow, UpArrow and X do the same as swipe left, swipe up and
        // the hit button.
        Do("platform WindowsEditor", "key LeftArrow", "wait 0.5", "key UpArrow", "key X");
        Assert.Equal(-2, At("Player").x, 1);
        Assert.True(Triggered("Player", "Jump") && Triggered("Player", "AttackLeft"));
    }

    [Fact]
    public void SpeedRisesAfterThirtyToThirtyFiveSecondsAndTheRoadNeverEnds()
    {
        PlayGame();
        // The obstacle and enemy generators are stopped so the runner survives a 35-second run.
        ClearRoad();
        Do("wait 29.8");
        Assert.Equal(15, Script<PlayerMotion>().PlayerSpeed);
        // The speed is still 15 at 29.8 s and is 18 by 35.3 s, so the first speed-up falls in that
        // window.
        Do("wait 5.5");
        Assert.Equal(18, Script<PlayerMotion>().PlayerSpeed);
        Assert.True(Triggered("SpeedUp_Sprite", "SpeedUp"));
        // The runner must be past z 528.5 and still have ground tagged `Plane` within 10 units
        // below, so new road keeps appearing ahead of it.
        Assert.True(At("Player").z > 2 * 7 * 37.75f);
        Assert.True(Physics.Raycast(At("Player"), -Vector3.up, out RaycastHit ground, 10));
        Assert.Equal("Plane", ground.collider.transform.parent.tag);
    }

    [Fact]
    public void FasterSpeedsWaitLongerForTheNextSpeedUpAndItStopsAboveTwentyFive()
    {
        PlayGame();
        ClearRoad();
        PlayerMotion motion = Script<PlayerMotion>();
        // `PlayerSpeed_Flag` is private, so it is reached by reflection.
        var flag = typeof(PlayerMotion).GetField("PlayerSpeed_Flag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // Each row gives a start speed, the earliest and latest time for the next step, and the
        // expected next speed. For 21, the speed must still be 21 at 44.9 s and reach 24 by 60.1
        // s. At 27 no step comes, and the speed stays 27.
        foreach (var (speed, min, max, next) in new[] { (21f, 45f, 60f, 24f), (24f, 80f, 100f, 27f), (27f, 80f, 100f, 27f) })
        {
            // The pending `PlayerSpeedFunc` is cancelled and the flag cleared before the speed is
            // set. The test relies on this so that each row's timing counts from this point and
            // not from an earlier schedule.
            motion.CancelInvoke("PlayerSpeedFunc");
            motion.PlayerSpeed = speed;
            flag.SetValue(motion, false);
            Do("wait " + (min - 0.1f));
            Assert.Equal(speed, motion.PlayerSpeed);
            Do("wait " + (max - min + 0.2f));
            Assert.Equal(next, motion.PlayerSpeed);
        }
    }

    [Fact]
    public void PauseStopsTimeAndItsMenuResumesRestartsOrLeaves()
    {
        PlayGame();
        Do("wait 1", "tap pauseButton", "wait 0.1");
        // With the time scale at 0, a further one-second wait must leave the runner's z unchanged.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("pauseMenu").activeInHierarchy);
        float z = At("Player").z;
        Do("wait 1");
        Assert.Equal(z, At("Player").z);
        Do("tap playTexture", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("pauseMenu").activeInHierarchy);
        // Escape toggles the pause: the first press pauses and the second resumes.
        Do("key Escape");
        Assert.True(PausingGame.Game_Paused);
        Do("key Escape");
        Assert.False(PausingGame.Game_Paused);

        Do("swipe left", "wait 1", "tap pauseButton", "wait 0.1", "tap restartTexture");
        Assert.Equal("GameScene", Level);
        Assert.Equal(1, Time.timeScale);
        Do("wait 1");
        // The earlier left swipe is forgotten after the restart: the runner is back in the middle
        // lane, and it still answers a right swipe.
        Assert.Equal(0, At("Player").x, 1);
        Do("swipe right", "wait 1");
        Assert.Equal(2, At("Player").x, 1);
        Do("tap pauseButton", "wait 0.1", "tap menuTexture");
        Assert.Equal("Menu", Level);
    }

    [Fact]
    public void TheHudShowsCoinsScoreDiamondsAndHealth()
    {
        PlayGame();
        Do("wait 5");
        Assert.True(ScoreCounts.Score_Value > 0);
        // The object `Enemy_Text` holds the score value in the HUD.
        Assert.Equal(ScoreCounts.Score_Value.ToString(), Find("Enemy_Text").GetComponent<TextMesh>().text);
        Assert.Equal(ScoreCounts.CoinsCount.ToString(), Find("Coins_Text").GetComponent<TextMesh>().text);
        Assert.Equal("1", Find("diamondtext").GetComponent<TextMesh>().text);
        Health.health_Count = 40;
        Do("wait 0.02");
        // A `health_Count` of 40 shows as a health-bar x scale of 0.4.
        Assert.Equal(0.4f, Find("healthBar").transform.localScale.x, 3);
    }

    [Fact]
    public void ScoreAddsSevenATickOnFootAndFiftyInTheJeep()
    {
        PlayGame();
        // Coins are switched off so that picking one up cannot add to the score between the two
        // readings.
        Find("CoinGenerator").SetActive(false);
        Do("wait 0.04");
        int score = ScoreCounts.Score_Value;
        Do("wait 0.3");
        // In 0.3 s the score grows by five ticks of 7 on foot. With `Jeep_On` set, the next 0.3 s
        // adds five ticks of 50, so the total becomes score + 35 + 250.
        Assert.Equal(score + 5 * 7, (int)ScoreCounts.Score_Value);
        JeepPower.Jeep_On = true;
        Do("wait 0.3");
        Assert.Equal(score + 5 * 7 + 5 * 50, (int)ScoreCounts.Score_Value);
    }

    [Fact]
    public void TheHighScoreBannerShowsOnceWhenTheStoredHighScoreIsPassed()
    {
        // A stored high score of 300 is passed within 2.5 s of running. The banner is absent at 1
        // s, on screen by 2.5 s and destroyed by 4.1 s.
        PlayGame("HighScore=300");
        Do("wait 1");
        Assert.False(Find("highScoreSprite").activeInHierarchy);
        Do("wait 1.5");
        Assert.Equal("highScoreSprite", Game.Screen()["highScoreSprite"]);
        Do("wait 1.6");
        Assert.Null(Find("highScoreSprite"));
    }
}
