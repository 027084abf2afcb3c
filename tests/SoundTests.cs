/*
 * These tests check the sound and music toggles, that the sound setting persists, which loops play
 * after a jump, and that the one sound object outlives scene changes. `Source` reaches the private
 * `AudioSource` fields of `SoundPlayScript.Instance` by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SoundTests : Play
{
    static AudioSource Source(string field)
    {
        return (AudioSource)typeof(SoundPlayScript).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SoundPlayScript.Instance);
    }

    [Fact]
    public void TheTogglesStopSoundAndMusicAndTheSoundSettingLastsToTheNextLaunch()
    {
        Launch();
        Do("wait 6");
        Assert.True(Source("backgroundSource").isPlaying);
        // The coin sound is started by hand so the test can see the sound toggle stop a clip that
        // is already playing.
        Source("coinSource").Play();
        Do("tap soundButton", "wait 0.1");
        Assert.Equal("soundOff", Texture("soundButton"));
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Source("coinSource").isPlaying);
        Do("tap musicButton", "wait 0.1");
        Assert.Equal("musicOff", Texture("musicButton"));
        Assert.False(Source("backgroundSource").isPlaying);
        Do("tap soundButton", "tap musicButton", "wait 0.1");
        Assert.Equal("soundOn", Texture("soundButton"));
        Assert.Equal("musicOn", Texture("musicButton"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Source("backgroundSource").isPlaying);

        Do("tap soundButton", "wait 0.1");
        // The prefs file is read before `Launch` rewrites it, because the arguments are evaluated
        // before the call. The next launch therefore starts from the saved settings, with sound
        // still off.
        Launch(System.IO.File.ReadAllLines(prefs));
        Do("wait 6");
        Assert.Equal("soundOff", Texture("soundButton"));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void AJumpDoesNotBringTheRunSoundBackAfterTheJeepOrAFall()
    {
        PlayGame("firstGame=1");
        ClearRoad();
        Do("swipe up");
        // The jump is started first, and the jeep or the death comes before the jump ends. After
        // 1.1 s the run loop must still be silent.
        Find("Player").GetComponent<JeepPower>().enableJeep();
        Do("wait 1.1");
        Assert.False(Source("runSource").isPlaying);
        Assert.True(Source("jeepEngineSource").isPlaying);

        PlayGame("firstGame=1");
        ClearRoad();
        Do("swipe up");
        Health.health_Count = 0;
        Do("wait 1.1");
        Assert.False(Source("runSource").isPlaying);
    }

    [Fact]
    public void TheOneSoundObjectLivesOnAcrossScenes()
    {
        Launch();
        SoundPlayScript first = SoundPlayScript.Instance;
        Do("wait 6", "tap aboutButton", "tap backButton");
        Assert.Same(first, SoundPlayScript.Instance);
        // Unity's bool conversion is true only while the object has not been destroyed.
        Assert.True(first);
    }
}
