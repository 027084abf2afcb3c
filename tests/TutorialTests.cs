/*
 * These tests walk the Tutorial scene. Each movement prompt halts the runner until the player
 * makes that prompt's move, and a final enemy is hit before GameScene loads. The helpers poll for
 * a prompt, then check whether the runner's z stays fixed or moves on.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Play
{

    void UntilShown(string name)
    {
        // Polls in 0.02 s steps for up to 10 s of game time, then fails if the object is still
        // hidden.
        for (float end = Time.time + 10; !Shown(name) && Time.time < end;) Do("wait 0.02");
        Assert.True(Shown(name), name);
    }

    void StopsAt(string prompt)
    {
        UntilShown(prompt);
        float z = At("Player").z;
        Do("wait 0.5");
        // The runner counts as stopped when its z does not change at all over 0.5 s.
        Assert.Equal(z, At("Player").z);
    }

    void RunsOn()
    {
        float z = At("Player").z;
        Do("wait 0.5");
        // The runner counts as running when it gains more than 3 units of z in 0.5 s.
        Assert.True(At("Player").z > z + 3);
    }

    [Fact]
    public void EachPromptStopsTheRunnerUntilItsOwnMoveThenTheEnemyIsHitAndGameSceneLoads()
    {
        Launch();
        Do("wait 6", "tap playButton");
        Assert.Equal("Tutorial", Level);
        StopsAt("moveLeftTexture");
        Do("swipe right");
        // A wrong move, here a right swipe at the left prompt, leaves the runner stopped at the
        // same prompt.
        StopsAt("moveLeftTexture");
        Do("wait 0.5", "swipe left");
        RunsOn();
        Assert.Equal(-2, At("Player").x, 1);
        StopsAt("moveRightTexture");
        Do("swipe right");
        RunsOn();
        Assert.Equal(0, At("Player").x, 1);
        StopsAt("moveUpTexture");
        // The jump prompt also accepts the UpArrow key in place of a swipe.
        Do("key UpArrow");
        RunsOn();
        Assert.True(Triggered("Player", "Jump"));
        StopsAt("moveDownTexture");
        Do("swipe down");
        RunsOn();
        Assert.True(Triggered("Player", "Scroll"));

        UntilShown("hitEnemyButton");
        GameObject enemy = GameObject.Find("TutorialEnemy(Clone)");
        Assert.True(Vector3.Distance(enemy.transform.position, At("Player")) <= 2);
        Do("wait 0.5");
        // The enemy keeps within 2 units of the runner while the hit prompt waits.
        Assert.True(Vector3.Distance(enemy.transform.position, At("Player")) <= 2);
        Do("tap hitEnemyButton");
        Assert.Contains("Dead", enemy.transform.GetChild(0).GetComponent<Animator>().triggers);
        Do("wait 0.6");
        Assert.True(Shown("goodTOGoText"));
        Do("wait 0.5");
        // The enemy object is destroyed after the hit; Unity's bool conversion turns false for it.
        Assert.False(enemy);
        Do("wait 2.5");
        Assert.Equal("GameScene", Level);
    }

    [Fact]
    public void TheRunResumesOnlyOnceTheRayNoLongerFindsTheObstacle()
    {
        Launch();
        Do("wait 6", "tap playButton");
        StopsAt("moveLeftTexture");
        float z = At("Player").z;
        Do("swipe left");
        // z must stay frozen for every frame until the runner's x passes -0.75. Within 0.1 s after
        // that, the run resumes and the prompt is hidden.
        while (At("Player").x > -0.75f)
        {
            Assert.Equal(z, At("Player").z);
            Do("wait 0.02");
        }
        Do("wait 0.1");
        Assert.True(At("Player").z > z);
        Assert.False(Shown("moveLeftTexture"));
    }
}
