/*
 * Runs GameScene through the Play harness and checks road obstacles, pickups, enemies, save-me and
 * game over by placing prefab instances near the runner, advancing time with Do commands and
 * reading static counters such as Health.health_Count and ScoreCounts. QuietGame starts play,
 * calls ClearRoad and switches off the coin generator. Place instantiates a prefab taken from a
 * generator script's array at a lane x, a distance ahead in z and a height y.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Obstacles, pickups, enemies, game over and save-me, in the host's GameScene.</summary>
public class HazardTests : Play
{
    /// <summary>GameScene with no spawns of its own, so that a test places its own.</summary>
    void QuietGame(params string[] savedPrefs)
    {
        PlayGame(savedPrefs);
        ClearRoad();
        // Only placed pickups should reach the runner, so coins from the generator cannot change
        // the counts.
        Find("CoinGenerator").SetActive(false);
    }

    /// <summary>An instance of a scene's prefab, placed ahead of the runner as its generator places them.</summary>
    static GameObject Place(GameObject prefab, float x, float ahead, float y)
    {
        // ahead is added to the runner's current z, so a negative value places the object behind;
        // the prefab's own rotation is kept.
        return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, At("Player").z + ahead), prefab.transform.rotation);
    }

    static GameObject Road(int i) { return Script<Obstacles_Vehicle>().Obstacles_Object[i]; }
    static GameObject Enemy(int i) { return Script<EnemyGenerator>().Enemy[i]; }

    [Fact]
    public void RoadObstaclesSpawnAheadInTheirLanesAndGoOnceBehind()
    {
        PlayGame();
        Find("EnemyGenerator").SetActive(false);
        float start = Time.time;
        GameObject spawned = null;
        while (spawned == null && Time.time < start + 4.1f)
        {
            Do("wait 0.02");
            // Polls every 0.02 s and stops at the first clone whose name shows a road obstacle, or
            // after 4.1 s.
            spawned = Engine.Live().FirstOrDefault(g => g.name.StartsWith("Asset_") || g.name == "ClothLine(Clone)" || g.name == "RoadWorks(Clone)");
        }
        Assert.NotNull(spawned);
        Assert.InRange(Time.time - start, 2.9f, 4.1f);
        // A precision of 0 rounds both values to whole numbers, so the spawn must sit 150 ahead to
        // within rounding.
        Assert.Equal(At("Player").z + 150, spawned.transform.position.z, 0);
        Assert.Contains(spawned.transform.position.x, new[] { -2f, 0f, 2f, -1.7f, 1.7f, 0.17f, -0.31f });
        Do("wait 12");
        Assert.False(spawned);
    }

    [Fact]
    public void FasterRunningDrawsShorterGapsBetweenRoadObstacles()
    {
        PlayGame();
        foreach (var (speed, min, max) in new[] { (18f, 3f, 4f), (21f, 2f, 3f), (24f, 1.5f, 2f) })
        {
            Script<PlayerMotion>().PlayerSpeed = speed;
            Do("wait 0.02");
            // One 0.02 s wait is enough for randomtime to follow the new speed.
            Assert.InRange(Obstacles_Vehicle.randomtime, min, max);
        }
    }

    [Fact]
    public void EachObstacleCostsItsOwnDamageAndAVehicleEndsTheRun()
    {
        QuietGame();
        // From 100, Road(1) costs 1 (99), Road(3) costs 30 (69), Road(2) costs 1 (68) and the
        // vehicle Road(0) drops health to 0.
        Place(Road(1), 0.17f, 5, -3.2f);
        Do("wait 0.5");
        Assert.Equal(99, Health.health_Count);
        Place(Road(3), -0.31f, 5, -3.89f);
        Do("wait 0.5");
        Assert.Equal(69, Health.health_Count);
        Place(Road(2), 1.7f, 5, -3.89f);
        Do("wait 0.5");
        Assert.Equal(68, Health.health_Count);
        Place(Road(0), 0, 8, -3.89f);
        Do("wait 0.5");
        Assert.Equal(0, Health.health_Count);
    }

    [Fact]
    public void CoinsDiamondsAndHealthBoxesAddWhatTheyGive()
    {
        QuietGame();
        CoinInvoker coins = Script<CoinInvoker>();
        int score = ScoreCounts.Score_Value;
        Place(coins.Coins[0], 0, 3, -4.07f);
        Do("wait 0.3");
        Assert.Equal(1, ScoreCounts.CoinsCount);
        // The coin adds 100; the range leaves up to 42 more for score gained otherwise during the
        // wait.
        Assert.InRange(ScoreCounts.Score_Value - score - 100, 0, 7 * 6);

        int diamonds = ScoreCounts.diamondsc;
        Place(Script<diamondcreater>().diamond, 0, 3, -2.73f);
        Do("wait 0.3");
        Assert.Equal(diamonds + 1, (int)ScoreCounts.diamondsc);

        GameObject box = Script<HealthBoxScript>().healthBox;
        // 50 plus the box's 20 gives 70, while 90 plus 20 is capped at 100.
        Health.health_Count = 50;
        Place(box, 0, 3, -3.25f);
        Do("wait 0.3");
        Assert.Equal(70, Health.health_Count);
        Health.health_Count = 90;
        Place(box, 0, 3, -3.25f);
        Do("wait 0.3");
        Assert.Equal(100, Health.health_Count);
    }

    [Fact]
    public void BoxesAndDiamondsBehindTheCameraGo()
    {
        QuietGame();
        Place(Script<HealthBoxScript>().healthBox, 2, -8, -3.25f);
        Place(Script<diamondcreater>().diamond, 2, -8, -2.73f);
        Do("wait 1.1");
        Assert.Empty(Clones("HealthBox"));
        Assert.Empty(Clones("Diamond"));
    }

    [Fact]
    public void EnemiesSpawnAheadTurnToTheRunnerAndASwordHitCostsTenOncePerTenSeconds()
    {
        PlayGame();
        Do("wait 6.1");
        GameObject enemy = Engine.Live().First(g => g.tag == "Enemy");
        Assert.True(enemy.transform.position.z > At("Player").z);

        QuietGame();
        // Enemies reach the runner about 1.1 s apart, except the third, about 11 s after the
        // first: only the first and third cost 10, so hits less than ten seconds apart count once.
        foreach (var (pause, health) in new[] { ("wait 0", 90), ("wait 0", 90), ("wait 8.8", 80), ("wait 0", 80) })
        {
            Do(pause);
            GameObject e = Place(Enemy(1), 0, 15, -2.3f);
            Do("wait 0.1");
            Vector3 toRunner = (At("Player") - e.transform.position).normalized;
            // The enemy must face down the z axis, toward the runner behind it.
            Assert.True(e.transform.forward.z < -0.9f && toRunner.z < -0.9f);
            Do("wait 1");
            Assert.Equal(health, Health.health_Count);
        }
    }

    [Fact]
    public void ASwordHitKillsAnEnemyAndAVehicleCrushesOne()
    {
        QuietGame();
        int score = ScoreCounts.Score_Value;
        GameObject enemy = Place(Enemy(0), 0, 4, -2.3f);
        Do("tap hitButton", "wait 0.1");
        Assert.Equal(1, ScoreCounts.Enemy_Count);
        Assert.True(ScoreCounts.Score_Value - score >= 1000);
        Assert.Contains("Dead", enemy.transform.GetChild(0).GetComponent<Animator>().triggers);
        Do("wait 1.1");
        Assert.False(enemy);
        Assert.Equal(100, Health.health_Count);

        // An enemy and the vehicle Road(0) at the same spot, so the vehicle's collision must
        // destroy the enemy within 0.1 s.
        GameObject crushed = Place(Enemy(2), 2, 60, -2.3f);
        Place(Road(0), 2, 60, -3.89f);
        Do("wait 0.1");
        Assert.False(crushed);
    }

    [Fact]
    public void EnemiesTooCloseToTheLastOneAreNotSpawned()
    {
        QuietGame();
        Find("EnemyGenerator").SetActive(true);
        // With Position_Obstacle at z 100 one enemy appears; moving it 15 further adds none, and
        // 21 further adds a second.
        Script<Obstacles_Vehicle>().Position_Obstacle = new Vector3(0, 0, 100);
        Script<EnemyGenerator>().Invoke("GeneratorFunc", 0);
        Do("wait 0.02");
        Assert.Single(Engine.Live(), g => g.tag == "Enemy");
        Script<Obstacles_Vehicle>().Position_Obstacle = new Vector3(0, 0, 115);
        Script<EnemyGenerator>().Invoke("GeneratorFunc", 0);
        Do("wait 0.02");
        Assert.Single(Engine.Live(), g => g.tag == "Enemy");
        Script<Obstacles_Vehicle>().Position_Obstacle = new Vector3(0, 0, 121);
        Script<EnemyGenerator>().Invoke("GeneratorFunc", 0);
        Do("wait 0.02");
        Assert.Equal(2, Engine.Live().Count(g => g.tag == "Enemy"));
    }

    [Fact]
    public void WithADiamondSaveMeRevivesTheRunnerAndClearsEnemiesAndTrucks()
    {
        QuietGame();
        // Without saved prefs the run starts with one diamond, which save-me spends.
        Assert.Equal(1, (int)ScoreCounts.diamondsc);
        GameObject enemy = Place(Enemy(0), 0, 60, -2.3f);
        Place(Road(0), 0, 8, -3.89f);
        GameObject truck = Place(Road(5), 2, 60, -3.26f);
        Do("wait 0.5");
        // A time scale of 0 shows the game paused while save-me and cross are offered.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("saveme").GetComponent<GUITexture>().enabled);
        Assert.True(Find("cross").GetComponent<GUITexture>().enabled);
        Do("tap saveme");
        Assert.Equal(0, (int)ScoreCounts.diamondsc);
        Assert.Equal(100, Health.health_Count);
        Assert.Equal(1, Time.timeScale);
        Assert.False(enemy || truck);
        Assert.False(Find("saveme").GetComponent<GUITexture>().enabled);
        Assert.Equal("GameScene", Level);
    }

    [Fact]
    public void TheCrossOrNoDiamondEndsTheRunAndGameOverLoadsThreeSecondsLater()
    {
        QuietGame();
        Place(Road(0), 0, 8, -3.89f);
        // 2.8 s after the cross the scene is still GameScene, and 0.3 s later it is GameOver, so
        // the load comes about 3 s later.
        Do("wait 0.5", "tap cross", "wait 2.8");
        Assert.True(GameOver.gameOver);
        Assert.Equal("GameScene", Level);
        Do("wait 0.3");
        Assert.Equal("GameOver", Level);

        // With firstGame=1 saved the run has no diamond, so the fatal hit ends the run at once
        // with time still running.
        QuietGame("firstGame=1");
        Assert.Equal(0, (int)ScoreCounts.diamondsc);
        Place(Road(4), 0, 8, -3.89f);
        Do("wait 0.5");
        Assert.True(GameOver.gameOver);
        Assert.Equal(1, Time.timeScale);
        Do("wait 3");
        Assert.Equal("GameOver", Level);
    }

    [Fact]
    public void TheCheatBuildRefillsLostHealthOnTheNextFrame()
    {
        QuietGame();
        Find("Controller").AddComponent<cheatBuilt>();
        Place(Road(3), -0.31f, 5, -3.89f);
        Do("wait 0.5");
        // The hit is seen through the runner's MoveOnCollision trigger, and health is already back
        // to 100.
        Assert.True(Triggered("Player", "MoveOnCollision"));
        Assert.Equal(100, Health.health_Count);
    }
}
