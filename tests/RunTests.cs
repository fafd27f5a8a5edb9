/*
 * Drives whole runs of the desert and cemetery maps through host commands and checks what is shown
 * and what is saved. Each test begins with Play.Map, which restores the static state and
 * preferences captured at startup, so levels, flags and time scale do not leak between tests.
 * Play.Do fails a test as soon as any script logs an error. Per-map preference keys such as
 * desertstats.lvl let a test seed a level or skill before loading and read it back afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void WormSpeedsUpSteersByTiltAndTheWorldScrolls()
    {
        Play.Map("desert");
        Play.Do("frames 1");
        // After one frame the speed has only begun to rise. 200 frames later it is expected to sit
        // at the cap of 20.
        Assert.Equal(7f, Worm.currentSpeed, 1);
        TerrainStrip strip = Play.All<TerrainStrip>().First();
        float z = strip.transform.position.z;
        Play.Do("frames 200");
        Assert.Equal(20f, Worm.currentSpeed);
        Assert.NotEqual(z, strip.transform.position.z);
        float[] strips = Play.All<TerrainStrip>().Select(s => s.transform.position.z).OrderBy(s => s).ToArray();
        // The strips are sorted by z so that neighbours can be compared. Each gap must be 25, so
        // the scrolling keeps them tiled end to end.
        for (int i = 1; i < strips.Length; i++) Assert.Equal(25f, strips[i] - strips[i - 1], 1);
        Assert.Equal(new Vector3(0, 5.6f, -5).ToString(), Camera.main.transform.position.ToString());
        Assert.Empty(Play.All<CameraStartAnimation>());

        // A tilt of 0.4 reads as a full roll of 1, which gives a turn speed of -10 and a z angle
        // of 330. A tilt of 0.03 falls back to a roll of 0.
        Play.Do("tilt 0.4");
        Play.Do("frames 1");
        Assert.Equal(1f, Gyro.Roll);
        Assert.Equal(-10f, Worm.currentTurnSpeed);
        Assert.Equal(330f, Worm.Instance.transform.rotation.eulerAngles.z, 1);
        Play.Do("tilt 0.03");
        Play.Do("frames 1");
        Assert.Equal(0f, Gyro.Roll);
    }

    [Fact]
    public void HudShowsLevelExperienceAndLifeAndLevelUpIsSavedPerMap()
    {
        Play.Map("desert");
        Play.Do("frames 1");
        Assert.True(Play.Shown("1") && Play.Shown("0 / 2000") && Play.Shown("220 / 220"));
        // The HUD starts at level 1, 0 / 2000 and 220 / 220. Key L adds one level, which sets the
        // goal to 4000 and grants one stat point and one skill point. Only the desert level is
        // saved, so the cemetery key keeps its default.
        Play.Do("key L");
        Assert.Equal(2, Worm.lvl);
        Assert.True(Play.Shown("LEVEL UP") && Play.Shown("0 / 4000"));
        Assert.Equal((1, 1), (Worm.Instance.statPoints, Worm.Instance.skillPoints));
        Assert.Equal(2, PlayerPrefs.GetInt("desertstats.lvl", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("cemeterystats.lvl", 1));
        Play.Do("frames 60");
        Assert.False(Play.Shown("LEVEL UP"));
        Play.Do("key K");
        Assert.Equal(1, PlayerPrefs.GetInt("desertstats.lvl", 0));

        // A seeded cemetery level of 4 is read on entry and sets the goal to 12000.
        Play.Map("cemetery", false, ("cemeterystats.lvl", 4));
        Play.Do("frames 1");
        Assert.Equal(4, Worm.lvl);
        Assert.True(Play.Shown("0 / 12000"));
    }

    [Fact]
    public void KillStreaksMultiplyTheExperiencePaidWhenTheStreakEnds()
    {
        Play.Map("desert");
        for (int i = 0; i < 3; i++) Play.Spawn<EnemyAbdul>("EnemyAbdul", 0, 3 + i);
        Play.Do("frames 20");
        // Experience is held back while the streak lasts. Three kills show +60 with an x2
        // multiplier, and when the streak ends 60 times 2 gives the 120 paid.
        Assert.Equal(0f, Play.Exp);
        Assert.True(Play.Shown("+60") && Play.Shown("x2") && Play.Shown("triple kill"));
        Play.Do("frames 90");
        Assert.Equal(120f, Play.Exp);

        Play.Map("desert");
        // Seven kills in a row reach MASSACRE, which halves the music volume. The total paid once
        // the streak ends is 700.
        for (int i = 0; i < 7; i++) Play.Spawn<EnemyAbdul>("EnemyAbdul", 0, 3 + i);
        Play.Do("frames 40");
        Assert.True(Play.Shown("MASSACRE"));
        Assert.Equal(0.5f, Camera.main.audio.volume);
        Play.Do("frames 220");
        Assert.Equal(700f, Play.Exp);
    }

    [Fact]
    public void LabelsRiseAndFadeAndSoundsGoRoundTenSources()
    {
        Play.Map("desert");
        // Keys I, O and P raise the -999 and 999 labels. The y of the -999 label shrinks after one
        // frame, so it climbs, and both labels are gone 40 frames later.
        Play.Do("key I");
        Play.Do("key O");
        Play.Do("key P");
        Assert.True(Play.Shown("-999") && Play.Shown("999"));
        float y = GUI.LastFrame.First(c => c.text == "-999").rect.y;
        Play.Do("frames 1");
        Assert.True(GUI.LastFrame.First(c => c.text == "-999").rect.y < y);
        Play.Do("frames 40");
        Assert.False(Play.Shown("-999") || Play.Shown("999"));

        AudioClip clip = new AudioClip();
        // Eleven plays across ten sound players wrap round once. soundplayer_0 takes the first and
        // the eleventh play, while soundplayer_9 takes only the tenth.
        for (int i = 0; i < 11; i++) EtiquetteManager.PlaySound(clip);
        AudioSource first = GameObject.Find("soundplayer_0").audio;
        Assert.Equal(2, first.oneShots.Count(c => c == clip));
        Assert.Single(GameObject.Find("soundplayer_9").audio.oneShots, c => c == clip);
    }

    [Fact]
    public void DeathShowsTheScreenLosesTheExperienceAsksForAnAdAndResets()
    {
        Play.Map("desert", false, ("desertstats.lvl", 3));
        Play.Do("frames 1");
        // Level 3 with 500 experience is saved first. After the death, the saved experience must
        // be 0 and the level still 3.
        Worm.Instance.RecalculateExp(500);
        Worm.Instance.saveStats();
        Play.Spawn<enemyRhinocerosT>("enemyRhinocerosT", 0, 6);
        // Ten frames are enough for the rhino spawned at z 6 to kill the worm. Time and music then
        // stop, and exactly one ad request is made.
        Play.Do("frames 10");
        Assert.True(Worm.Instance.DeadFlag);
        Assert.True(Play.Shown("dead"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, PlayerPrefs.GetFloat("desertstats.exp", -1));
        Assert.Equal(3, PlayerPrefs.GetInt("desertstats.lvl", 0));
        Assert.Single(AdColony.Requests);
        Assert.False(Camera.main.audio.isPlaying);
        // The button at 269 restarts the same map with the dead flag cleared and time running
        // again. The one at 540 returns to the menu.
        Play.Do("tap 269 315");
        Play.Do("frames 1");
        Assert.Equal("desert", Application.loadedLevelName);
        Assert.False(Worm.Instance.DeadFlag);
        Assert.Equal(1f, Time.timeScale);

        Play.Spawn<enemyRhinocerosT>("enemyRhinocerosT", 0, 6);
        Play.Do("frames 10");
        Play.Do("tap 540 315");
        Play.Do("frames 1");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsTimeResumesAndQuitSaves()
    {
        Play.Map("desert");
        Play.Do("frames 5");
        Play.Do("key Escape");
        Assert.Equal(0f, Time.timeScale);
        // Escape toggles the pause. The first press stops time and music and shows the quit menu,
        // and the second press, or Resume Game, starts both again.
        Assert.True(Play.Shown("Quit to main menu\nProgress will be saved"));
        Assert.False(Camera.main.audio.isPlaying);
        Play.Do("key Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Camera.main.audio.isPlaying);
        Play.Do("key Escape");
        Play.Do("click Resume Game");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Camera.main.audio.isPlaying);
        PlayerPrefs.SetInt("options.music", 0);
        Play.Do("key Escape");
        Play.Do("click Resume Game");
        Assert.False(Camera.main.audio.isPlaying);
        Play.Do("key L");
        // Stat points set by hand must reach the save when Quit returns to the menu.
        Worm.Instance.statPoints = 5;
        Play.Do("key Escape");
        Play.Do("click Quit");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(5, PlayerPrefs.GetInt("desertstats.statpoints", 0));
    }

    [Fact]
    public void UpgradeScreenBuysStatsAndSkillsWithTheirUnlockCostAndCap()
    {
        // Jump is seeded at level 9 with 10 skill points. At level 5, the later skills stay locked
        // behind levels 10 and 15.
        Play.Map("desert", false, ("desertstats.lvl", 5), ("desertstats.skillpoints", 10), ("desertskill.Jump", 9), ("desertstats.statpoints", 2));
        Play.Do("frames 1");
        Assert.True(Play.Shown("UPGRADE") && Play.Shown("blinking"));
        Play.Do("click UPGRADE");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Camera.main.audio.isPlaying);
        Assert.True(Play.Shown("lvl 10 needed") && Play.Shown("lvl 15 needed") && Play.Shown("10"));
        Play.Do("tap 755 288");
        Assert.Equal(10, Skills.JumpLvl);
        Assert.Equal(0, Worm.Instance.skillPoints);
        Assert.Equal(10, PlayerPrefs.GetInt("desertskill.Jump", 0));
        Assert.True(Play.Shown("maximum\nlevel") && Play.Shown("required 1\nskill point"));

        // The two stat points are spent one each. Shell goes to level 2 with 13% defence, and life
        // rises from 220 to 240.
        Play.Do("tap 265 145");
        Assert.Equal(2, Worm.Instance.shellLvl);
        Assert.True(Play.Shown("13% defence"));
        Play.Do("tap 265 285");
        Assert.Equal(240f, Worm.Instance.maxHP);
        Assert.False(Play.Shown("+") && Worm.Instance.statPoints > 0);

        Play.Do("tap 395 288");
        Assert.True(Play.Shown("Strike"));
        Play.Do("tap 400 400");
        Assert.False(Play.Shown("Strike"));
        Play.Do("click X");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Camera.main.audio.isPlaying);
        Assert.False(Upgrade.isOpened);

        // Adrenaline stops at level 10 too, and on a 4:3 screen every button is in reach.
        PlayerPrefs.SetInt("desertskill.Underground", 10);
        PlayerPrefs.SetInt("desertstats.skillpoints", 20);
        PlayerPrefs.SetInt("desertstats.statpoints", 1);
        // Narrowing the display to 640 and reloading the map applies the new width and the new
        // preferences. Every HUD and upgrade button must then end within 640.
        Display.main = new Display { renderingWidth = 640, systemWidth = 640 };
        Application.LoadLevel("desert");
        Play.Do("frames 2");
        System.Action inReach = () => Assert.All(GUI.LastFrame.Where(c => c.kind == "Button"), c => Assert.InRange(c.rect.x + c.rect.width, 0, 640));
        inReach();
        Play.Do("click UPGRADE");
        inReach();
        // Jump and Adrenaline both at cap show maximum level twice. Once the last stat point is
        // spent and the screen is closed, UPGRADE disappears.
        Assert.Equal(2, GUI.LastFrame.Count(c => c.text == "maximum\nlevel"));
        Play.Do("tap 212 145");
        Play.Do("click X");
        Assert.False(Play.Shown("UPGRADE"));
    }
}
