/*
 * These tests drive the front end through `Play`'s `Launch` and `Do` helpers and read back the
 * loaded scene, GUI textures and static flags. They cover the boot sequence, where Play leads
 * depending on a saved Tutorial value, the About and Help screens, quitting, tap hit-testing,
 * press-and-release textures and which platforms accept input.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void BootShowsM2fThenSplashThenMenu()
    {
        // The scene changes fall between 1.9 and 2.1 s and then between 5.0 and 5.2 s after
        // launch, so a `wait 6` elsewhere always lands on the Menu.
        Launch();
        Assert.Equal("M2f", Level);
        Do("wait 1.9");
        Assert.Equal("M2f", Level);
        Do("wait 0.2");
        Assert.Equal("Splash", Level);
        Do("wait 2.9");
        Assert.Equal("Splash", Level);
        Do("wait 0.2");
        Assert.Equal("Menu", Level);
    }

    [Fact]
    public void PlayGoesToTheTutorialOnlyTheFirstTime()
    {
        Launch();
        Do("wait 6", "tap playButton");
        Assert.Equal("Tutorial", Level);
        // With a saved Tutorial value of 5, the same tap on Play skips the Tutorial scene and
        // loads GameScene.
        Launch("Tutorial=5");
        Do("wait 6", "tap playButton");
        Assert.Equal("GameScene", Level);
    }

    [Fact]
    public void AboutAndHelpOpenTheirScreenAndBackOrEscapeReturnWithFlagsCleared()
    {
        Launch();
        Do("wait 6", "tap aboutButton", "wait 0.1");
        Assert.Equal("AboutUs", Level);
        // The About and Help scenes share one `BGImage` object, and its texture tells which screen
        // is up.
        Assert.Equal("aboutScreen", Texture("BGImage"));
        Do("tap backButton");
        Assert.Equal("Menu", Level);
        // Both back routes must clear the two `BackScript` flags, or the next visit would carry
        // the old screen's state.
        Assert.False(BackScript.about_Bool || BackScript.Help_Bool);
        Do("tap helpButton", "wait 0.1");
        Assert.Equal("helpScreen", Texture("BGImage"));
        Do("key Escape");
        Assert.Equal("Menu", Level);
        Assert.False(BackScript.about_Bool || BackScript.Help_Bool);
    }

    [Fact]
    public void EscapeOnTheMenuQuits()
    {
        Launch();
        Do("wait 6", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ATapBesideEveryButtonChangesNoSceneAndLeavesTheButtonsUp()
    {
        Launch();
        Do("wait 6");
        // The point (590, 10) is a tap the test takes to be outside every button; the scene and
        // all three Up textures must stay as they were.
        Game.TapAt(new Vector2(590, 10));
        Assert.Equal("Menu", Level);
        Assert.Equal("playButtonUp", Texture("playButton"));
        Assert.Equal("aboutUp", Texture("aboutButton"));
        Assert.Equal("helpButtonUp", Texture("helpButton"));
    }

    [Fact]
    public void AButtonShowsItsDownTextureWhilePressedAndActsOnRelease()
    {
        Launch();
        Do("wait 6");
        GUITexture about = Find("aboutButton").GetComponent<GUITexture>();
        // Only a Began touch is sent, one pixel inside the button's `pixelInset`, so the press is
        // held but never released.
        Input.SetTouch(TouchPhase.Began, new Vector2(about.pixelInset.x + 1, about.pixelInset.y + 1));
        Engine.Step();
        Assert.Equal("aboutDown", about.texture.name);
        // The button already shows its Down texture, but the scene has not changed because no
        // release has come yet.
        Assert.Equal("Menu", Level);
    }

    [Fact]
    public void TheMousePathServesDesktopsAndOtherPlatformsIgnoreInput()
    {
        Launch();
        Do("wait 6", "platform WindowsEditor", "tap aboutButton");
        Assert.Equal("AboutUs", Level);
        // The same back tap that would work on WindowsEditor is ignored under OSXEditor, and the
        // About screen stays up.
        Do("platform OSXEditor", "tap backButton");
        Assert.Equal("AboutUs", Level);
    }
}
