/*
 * Drives the main menu as a player would: Play.Menu opens it with the given saved values, and
 * Play.Do clicks a button by its text, presses a key or taps a point on the 800 x 480 screen. Each
 * test then checks the texts drawn, the saved PlayerPrefs, the audio and vibration effects, and
 * which level was loaded. The menus form a stack in MainMenu.MenuPositions, and Escape unwinds it
 * one step at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuStackGoesBackOneWithEscape()
    {
        Play.Menu();
        Assert.True(Play.Shown("PLAY") && Play.Shown("OPTIONS") && Play.Shown("EXIT") && Play.Shown("logo"));
        Play.Do("click OPTIONS");
        Assert.True(Play.Shown("Help"));
        Assert.False(Play.Shown("PLAY"));
        Play.Do("key Escape");
        Assert.True(Play.Shown("PLAY"));
        Play.Do("key Escape");
        // A second Escape at the root leaves the root as the only entry on the stack.
        Assert.Single(MainMenu.MenuPositions);
    }

    [Fact]
    public void OptionsSaveAndApplySoundMusicAndVibrations()
    {
        Play.Menu();
        Play.Do("click OPTIONS");
        Play.Do("click -");
        Play.Do("click -");
        // Each "-" lowers the sound by 10, from 100 to 80, which is saved and applied as a
        // listener volume of 0.8; four "+" clicks then stop at 100, not 120.
        Assert.Equal(80, PlayerPrefs.GetInt("options.sound", 100));
        Assert.Equal(0.8f, AudioListener.volume, 3);
        for (int i = 0; i < 4; i++) Play.Do("click +");
        Assert.Equal(100, PlayerPrefs.GetInt("options.sound", 0));
        Play.Do("click Music ON");
        Assert.Equal(0, PlayerPrefs.GetInt("options.music", 1));
        // Music OFF saves 0, mutes the main camera's audio source and relabels the button.
        Assert.Equal(0f, Camera.main.audio.volume);
        Assert.True(Play.Shown("Music OFF"));
        Play.Do("click Vibrations ON");
        int vibrations = Handheld.vibrations;
        Play.Do("click Vibrations OFF");
        // Switching vibrations back on vibrates once, as counted by Handheld.vibrations, and saves
        // 1.
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        Assert.Equal(1, PlayerPrefs.GetInt("options.vibrations", 0));
        Play.Do("click Back");
        Assert.True(Play.Shown("PLAY"));
    }

    [Fact]
    public void HelpShowsTheTutorialPagesThenTheOptions()
    {
        Play.Menu();
        Play.Do("click OPTIONS");
        Play.Do("click Help");
        // Help replaces the options with tutorial page Tutek1; Escape from page two returns
        // straight to the options.
        Assert.True(Play.Shown("Tutek1"));
        Assert.False(Play.Shown("Music ON"));
        Play.Do("click Next >");
        Assert.True(Play.Shown("Tutek2"));
        Play.Do("key Escape");
        Assert.True(Play.Shown("Music ON"));
    }

    [Fact]
    public void ExitDialogQuitsOnYesAndGoesBackOnNo()
    {
        Play.Menu();
        Play.Do("click EXIT");
        Assert.True(Play.Shown("do you want to exit"));
        Play.Do("click no");
        Assert.True(Play.Shown("PLAY"));
        Play.Do("click EXIT");
        Play.Do("click yes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void CemeteryStaysLockedUntilTheDesertReachesLevelTen()
    {
        // At desert level 9 the cemetery stays locked: only one "play" is drawn, and a tap at 400,
        // 299 starts nothing.
        Play.Menu(("tutorial.used", 1), ("desertstats.lvl", 9));
        Play.Do("click PLAY");
        Assert.True(Play.Shown("locked"));
        Assert.Single(GUI.LastFrame, c => c.text == "play");
        Play.Do("tap 400 299");
        Assert.Equal("Menu", Application.loadedLevelName);

        Play.Menu(("tutorial.used", 1), ("desertstats.lvl", 10));
        Play.Do("frames 1");
        Assert.True(Play.Shown("cemetery"), "the picker opens by itself");
        // At level 10 the picker opens on its own after one frame, the unlock is saved as
        // cemeterylock 1, and the same tap loads the cemetery.
        Assert.Equal(1, PlayerPrefs.GetInt("cemeterylock", 0));
        Play.Do("tap 400 299");
        Assert.Equal("cemetery", Application.loadedLevelName);
    }

    [Fact]
    public void ResetAsksThenClearsThatMapsProgress()
    {
        Play.Menu(("desertstats.lvl", 7), ("cemeterystats.lvl", 4), ("cemeterylock", 1));
        Play.Do("click PLAY");
        // A tap at 160, 347 asks to reset the desert; "no" keeps level 7, while "yes, reset" sets
        // it to 1 and leaves the cemetery's level 4 alone.
        Play.Do("tap 160 347");
        Assert.True(Play.Shown("do you want to reset map desert\nyou will lose all your progress"));
        Play.Do("click no");
        Assert.Equal(7, PlayerPrefs.GetInt("desertstats.lvl", 0));
        Play.Do("tap 160 347");
        Play.Do("click yes, reset");
        Assert.Equal(1, PlayerPrefs.GetInt("desertstats.lvl", 0));
        Assert.Equal(4, PlayerPrefs.GetInt("cemeterystats.lvl", 0));
        Assert.True(Play.Shown("1") && Play.Shown("play"));
    }

    [Fact]
    public void FirstPlayShowsTheTutorialAndLaterPlaysDoNot()
    {
        // Without tutorial.used, the first play shows three tutorial pages before the desert
        // loads; after quitting to the menu, a second play goes straight in.
        Play.Menu();
        Play.Do("click PLAY");
        Play.Do("click play");
        Assert.True(Play.Shown("Tutek1"));
        for (int i = 0; i < 3; i++) Play.Do("click Next >");
        Assert.Equal("desert", Application.loadedLevelName);
        Play.Do("key Escape");
        Play.Do("click Quit");
        Assert.Equal("Menu", Application.loadedLevelName);
        Play.Do("click PLAY");
        Play.Do("click play");
        Assert.Equal("desert", Application.loadedLevelName);
    }

    [Fact]
    public void DemoEndsAtLevelTenWithTheFullVersionScreen()
    {
        Play.Map("desert", false, ("desertstats.lvl", 9));
        // From level 9, one "key L" sends the demo back to the menu after a frame, and the
        // full-version screen shows on the next frame.
        Play.Do("key L");
        Play.Do("frames 1");
        Assert.Equal("Menu", Application.loadedLevelName);
        Play.Do("frames 1");
        Assert.True(Play.Shown("this demo ends at level 10\nthe full version goes on"));
        Play.Do("click Back");
        Assert.False(Play.Shown("this demo ends at level 10\nthe full version goes on"));
        Play.Do("click PLAY");
        Play.Do("click play");
        Play.Do("frames 1");
        // Playing again still returns to the menu after one frame.
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
