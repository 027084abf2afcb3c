/*
 * Runs GameScene through the Play harness and checks the jeep power-up: when it appears, how the
 * runner is swapped for the Jeep object and back, which obstacles jeep mode spawns, how tilt and
 * arrow keys steer, and how VehicleMotion sets wheel torque and steering. InTheJeep calls
 * ClearGame and forces a spawn by invoking JeepGenrator at once, then UntilJeep polls until
 * JeepPower.Jeep_On is set. Playing reads a private AudioSource field of SoundPlayScript.Instance
 * by reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class JeepTests : Play
{
    /// <summary>GameScene with no road obstacles or enemies, so that the runner lives to the power-up.</summary>
    void ClearGame()
    {
        PlayGame();
        ClearRoad();
    }

    static bool Playing(string source)
    {
        // A wrong name gives a null field, and GetValue then throws NullReferenceException instead
        // of returning false.
        var field = typeof(SoundPlayScript).GetField(source, BindingFlags.Instance | BindingFlags.NonPublic);
        return ((AudioSource)field.GetValue(SoundPlayScript.Instance)).isPlaying;
    }

    void UntilJeep(float seconds)
    {
        for (float end = Time.time + seconds; !JeepPower.Jeep_On && Time.time < end;) Do("wait 0.02");
        Assert.True(JeepPower.Jeep_On);
    }

    /// <summary>The power-up placed by its invoker now, and the runner driven into it.</summary>
    void InTheJeep()
    {
        ClearGame();
        Script<JeepPowerInvoker>().Invoke("JeepGenrator", 0);
        UntilJeep(8);
    }

    [Fact]
    public void ThePowerUpTurnsTheRunnerIntoTheJeepForFifteenSeconds()
    {
        ClearGame();
        Assert.True(Playing("runSource"));
        // No power-up in the first 39.8 s, then one within the next 10.3 s, so the first comes
        // between about 39.8 and 50.1 s.
        Do("wait 39.8");
        Assert.Empty(Clones("JeepPowerUp"));
        float start = Time.time;
        while (Clones("JeepPowerUp").Length == 0 && Time.time < start + 10.3f) Do("wait 0.02");
        Assert.Equal(At("Player").z + 100, Clones("JeepPowerUp").Single().transform.position.z, 0);
        // A coin and a diamond 3 to the side and 250 ahead check what the jeep does to pickups:
        // the coin is destroyed and the diamond is scaled to 0.
        GameObject coin = (GameObject)Object.Instantiate(Script<CoinInvoker>().Coins[0], At("Player") + new Vector3(3, 0, 250), Quaternion.identity);
        GameObject diamond = (GameObject)Object.Instantiate(Script<diamondcreater>().diamond, At("Player") + new Vector3(3, 0, 250), Quaternion.identity);

        UntilJeep(8);
        Vector3 runner = At("Player");
        Do("wait 0.02");
        Assert.False(Find("Player").activeInHierarchy);
        Assert.Equal(runner.x, At("Jeep").x, 1);
        Assert.InRange(At("Jeep").z - runner.z, 0, 1);
        Assert.Same(Find("refJeep").transform, Script<SmoothFollow_CSharp>().Target);
        Assert.False(coin);
        Assert.Equal(0, diamond.transform.localScale.x);
        Assert.True(Playing("jeepEngineSource"));
        Do("wait 2");
        Assert.Contains(Engine.Live(), g => g.name is "Dustbin(Clone)" or "Cart(Clone)" or "BarrelThrower(Clone)" && g.transform.position.z > At("Jeep").z);

        // 0.02 + 2 + 13.1 s after Jeep_On is about 15.1 s, just past fifteen seconds, so the
        // runner is back and the jeep obstacles are gone.
        Do("wait 13.1");
        Assert.True(Find("Player").activeInHierarchy);
        Assert.False(Find("Jeep").activeInHierarchy);
        Assert.DoesNotContain(Engine.Live(), g => g.name is "Dustbin(Clone)" or "Cart(Clone)" or "BarrelThrower(Clone)");
        Assert.Same(Find("refPlayer").transform, Script<SmoothFollow_CSharp>().Target);
        Assert.True(Playing("runSource"));
        Do("wait 39.8");
        Assert.Empty(Clones("JeepPowerUp"));
        for (start = Time.time; Clones("JeepPowerUp").Length == 0 && Time.time < start + 10.3f;) Do("wait 0.02");
        Assert.Single(Clones("JeepPowerUp"));
    }

    [Fact]
    public void APowerUpThatLandsOnAnObstacleIsGoneAndComesAgain()
    {
        ClearGame();
        for (float start = Time.time; Clones("JeepPowerUp").Length == 0 && Time.time < start + 50.1f;) Do("wait 0.02");
        GameObject powerUp = Clones("JeepPowerUp").Single();
        // A kinematic box tagged Obstacles at the power-up's position; after 0.04 s the power-up
        // is gone, and another comes within 50.1 s.
        var obstacle = new GameObject("Block");
        obstacle.tag = "Obstacles";
        obstacle.AddComponent<BoxCollider>();
        obstacle.AddComponent<Rigidbody>().isKinematic = true;
        obstacle.transform.position = powerUp.transform.position;
        Do("wait 0.04");
        Assert.False(powerUp);
        Do("wait 50.1");
        Assert.NotEmpty(Clones("JeepPowerUp"));
    }

    [Fact]
    public void DustbinsAndCartsScoreAndTheBarrelIsThrownAtTheJeep()
    {
        InTheJeep();
        Obstacles obstacles = Script<Obstacles>();
        obstacles.CancelInvoke("Obstacles_Func_Jeep");
        Do("wait 0.02");
        GameObject Place(int i, float ahead) =>
            (GameObject)Object.Instantiate(obstacles.Obstacles_Object[i], new Vector3(At("Jeep").x, -2.8f, At("Jeep").z + ahead), Quaternion.identity);
        obstacles.Obstacles_Object.Select(o => o.name).ToList().ForEach(n => Assert.Contains(n, new[] { "Dustbin", "Cart", "BarrelThrower" }));

        int score = ScoreCounts.Score_Value;
        Place(0, 6);
        Do("wait 0.3");
        // Index 0 scores 1000 and index 1 scores 1500; the extra 300 (50 × 6) allows for score
        // gained otherwise during 0.3 s.
        Assert.InRange(ScoreCounts.Score_Value - score, 1000, 1000 + 50 * 6);
        Assert.True(Triggered("1000", "Boost1000"));
        score = ScoreCounts.Score_Value;
        Place(1, 6);
        Do("wait 0.3");
        Assert.InRange(ScoreCounts.Score_Value - score, 1500, 1500 + 50 * 6);
        Assert.True(Triggered("1500", "Boost1000"));

        GameObject thrower = Place(2, 40);
        Do("wait 1");
        // The thrower 40 ahead plays Throw on the animator under its second child and turns on the
        // emitter under its first child.
        Assert.Contains("Throw", thrower.transform.GetChild(1).GetChild(0).GetComponent<Animator>().triggers);
        Assert.True(thrower.transform.GetChild(0).GetChild(0).GetComponent<ParticleEmitter>().emit);

        var spawned = new System.Collections.Generic.HashSet<string>();
        // Thirty direct calls, each followed by a step, must produce at least one BarrelThrower
        // clone besides the placed one.
        for (int i = 0; i < 30; i++)
        {
            obstacles.Invoke("Obstacles_Func_Jeep", 0);
            Do("wait 0.02");
            spawned.UnionWith(Engine.Live().Where(g => g != thrower).Select(g => g.name));
        }
        Assert.Contains("BarrelThrower(Clone)", spawned);
    }

    [Fact]
    public void TiltSteersTheJeepUpToFiveDegreesEachWay()
    {
        InTheJeep();
        float x = At("Jeep").x;
        Do("tilt 0.5", "wait 1");
        // Tilt 0.5 holds the yaw at 5 degrees and moves the jeep more than 4 along x in a second;
        // tilt -0.5 gives 355, that is -5.
        Assert.Equal(5, Find("Jeep").transform.eulerAngles.y, 2);
        Assert.True(At("Jeep").x > x + 4);
        Do("tilt -0.5", "wait 1");
        Assert.Equal(355, Find("Jeep").transform.eulerAngles.y, 0);
        Do("tilt 0.5");
        // A single step at tilt 0.5 from 355 reaches only 355.25, while a tilt of 0.05 sets the
        // yaw to 0.
        Assert.Equal(355.25f, Find("Jeep").transform.eulerAngles.y, 1);
        Do("tilt 0.05");
        Assert.Equal(0, Find("Jeep").transform.eulerAngles.y, 2);
        Do("platform WindowsEditor", "key RightArrow");
        // In the editor each arrow key steps the yaw by 0.25: right gives 0.25, then left three
        // times and right once give 0.25 − 0.75 + 0.25 = −0.25, shown as 359.75.
        Assert.Equal(0.25f, Find("Jeep").transform.eulerAngles.y, 2);
        Do("key LeftArrow", "key LeftArrow", "key LeftArrow", "key RightArrow");
        Assert.Equal(359.75f, Find("Jeep").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void EachModeClearsTheOtherModesObstacles()
    {
        ClearGame();
        // A bus 140 ahead must go once the jeep starts, and a bin 140 ahead of the jeep must go
        // within 15 s.
        GameObject bus = (GameObject)Object.Instantiate(Script<Obstacles_Vehicle>().Obstacles_Object[0], new Vector3(2, -3.89f, At("Player").z + 140), Quaternion.identity);
        Script<JeepPowerInvoker>().Invoke("JeepGenrator", 0);
        UntilJeep(8);
        Do("wait 0.02");
        Assert.False(bus);
        GameObject bin = (GameObject)Object.Instantiate(Script<Obstacles>().Obstacles_Object[0], new Vector3(3, -2.8f, At("Jeep").z + 140), Quaternion.identity);
        Do("wait 15");
        Assert.False(bin);
    }

    [Fact]
    public void TheWheelDriveSteersByTiltCutsTorqueAboveTopSpeedAndKeepsTheBodyLow()
    {
        PlayGame();
        var car = new GameObject("WheelJeep");
        car.transform.position = new Vector3(0, 0, At("Player").z);
        car.AddComponent<Rigidbody>().useGravity = false;
        VehicleMotion drive = car.AddComponent<VehicleMotion>();
        var wheels = new WheelCollider[4];
        var spins = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            var wheel = new GameObject("Wheel" + i);
            wheel.transform.parent = car.transform;
            wheels[i] = wheel.AddComponent<WheelCollider>();
            spins[i] = wheel.transform;
        }
        (drive.WheelFL, drive.WheelFR, drive.WheelRL, drive.WheelRR) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        (drive.WheelTransFL, drive.WheelTransFR, drive.WheelTransRL, drive.WheelTransRR) = (spins[0], spins[1], spins[2], spins[3]);
        drive.CentreOfMass = new GameObject("CentreOfMass");
        drive.CentreOfMass.transform.parent = car.transform;

        // Rear-left rpm 500 gives the rear-right wheel torque 500, while rpm 1000 cuts rear-left
        // torque to 0, so the top-speed limit lies between them.
        drive.WheelRL.rpm = 500;
        Do("tilt 0.5");
        Assert.Equal(-2, car.transform.position.y, 3);
        Assert.Equal(500, drive.WheelRR.motorTorque);
        float speed = car.GetComponent<Rigidbody>().velocity.magnitude;
        // At tilt 0.5 the factor 0.5 × 2 is 1, so the angle is Lerp(5, 1, speed / 50): 5 at rest
        // and Lerp(5, 1, 0.2) = 4.2 at speed 10.
        Assert.Equal(Mathf.Lerp(5, 1, speed / 50) * 0.5f * 2, drive.WheelFL.steerAngle, 3);
        Assert.Equal(drive.WheelFL.steerAngle, drive.WheelFR.steerAngle);
        car.GetComponent<Rigidbody>().velocity = Vector3.forward * 10;
        Do("wait 0.02");
        Assert.Equal(Mathf.Lerp(5, 1, 10 / 50f), drive.WheelFL.steerAngle, 3);
        drive.WheelRL.rpm = 1000;
        Do("wait 0.02");
        Assert.Equal(0, drive.WheelRL.motorTorque);
    }
}
