/*
 * Runs each skill from its HUD button in the desert map, seeding the skill level through
 * preferences. Each test checks the skill's effect, its cooldown label and its return to normal
 * once it ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
    /// <summary>
    /// Seeds one desert skill at the given level and runs a first frame, so the HUD and its buttons
    /// exist before any click.
    /// </summary>
    static void Map(string skill, int level)
    {
        Play.Map("desert", false, ("desertskill." + skill, level));
        Play.Do("frames 1");
    }

    [Fact]
    public void FireballVolleyDestroysWhatReceivesItAndReloads()
    {
        Map("FireBall", 2);
        Play.Do("frames 200");
        FireBallRecever target = Play.Spawn<FireBallRecever>("enemyLich", 0, 60);
        Play.Do("click fireball");
        Assert.True(Play.Shown("10"));
        Play.Do("frames 40");
        // The target compares equal to null once it has been destroyed. Two fireballs are still
        // active, and the 200 experience is paid only after the streak pause.
        Assert.True(target == null);
        Assert.Equal(2, FireballEmiter.FireBalls.Count(b => b != null && b.gameObject.activeSelf));
        Play.Do("frames 300");
        Assert.True(Play.Shown("fireball"));
        Assert.False(FireballEmiter.EmiterFlag);
        Play.Do("frames 100");
        Assert.Equal(200f, Play.Exp);
    }

    [Fact]
    public void FireballsStillFlyAfterTheMapIsReloaded()
    {
        Map("FireBall", 1);
        Play.Do("key Escape");
        Play.Do("click Quit");
        Play.Do("click PLAY");
        Play.Do("click play");
        Play.Do("frames 1");
        Play.Do("click fireball");
        Play.Do("frames 12");
        // The fireballs come from static state that outlives the map, so after quitting and
        // replaying exactly one must still fly.
        Assert.Single(FireballEmiter.FireBalls, b => b != null && b.gameObject.activeSelf);
    }

    [Fact]
    public void AdrenalineSlowsTimeAndTurnsFasterForAWhile()
    {
        Map("Underground", 5);
        Play.Do("click adrenaline");
        // Adrenaline halves time and doubles the turn speed from 10 to 20. The label shows a
        // cooldown of 14, and both values return after 160 frames.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(20f, Worm.Instance.maxTurnSpeed);
        Assert.True(Play.Shown("14"));
        Play.Do("frames 160");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(10f, Worm.Instance.maxTurnSpeed);
    }

    [Fact]
    public void StrikeRunsFastUnhurtAndPullsScreamReceiversForItsRange()
    {
        Map("Jump", 2);
        Play.Do("frames 200");
        ScreamReceiver soldier = Play.Spawn<ScreamReceiver>("enemyAk47", 8, 300);
        Play.Do("click strike");
        Assert.True(Skills.SkillNitro && Skills.SkillScream);
        Assert.Equal(Skills.SkillsNitrospeed, Worm.currentSpeed);
        float hp = Play.Hp;
        Worm.FireDmg(100);
        Assert.Equal(hp, Play.Hp);
        Assert.True(soldier.transform.position.x < 8f, soldier.transform.position.ToString());
        Play.Do("frames 25");
        Assert.True(Skills.SkillNitro);
        Play.Do("frames 10");
        Assert.False(Skills.SkillNitro || Skills.SkillScream);
        Assert.True(Play.Shown("20"));
    }

    [Fact]
    public void UndergroundHidesAndHealsForFiveSeconds()
    {
        Map("Heal", 1);
        Worm.FireDmg(150);
        // 220 minus 150 leaves 70. Going underground heals 100 up to 170, and the nearby gunman
        // takes nothing off while the skill is on.
        Assert.Equal(70f, Play.Hp);
        Play.Do("click underground");
        Assert.True(Skills.SkillHeal);
        Assert.Equal(170f, Play.Hp);
        enemyAk47 gunman = Play.Spawn<enemyAk47>("enemyAk47", 5, 5);
        Play.Do("frames 30");
        Assert.Equal(170f, Play.Hp);
        Play.Do("frames 130");
        Assert.False(Skills.SkillHeal);
    }

    [Fact]
    public void ImmortalityShowsTheShieldAndBlocksDamage()
    {
        Map("Godmode", 1);
        Renderer shield = Play.One<godModeAnimator>().renderer;
        Play.Do("frames 1");
        Assert.False(shield.enabled);
        Play.Do("click immortality");
        Assert.True(Skills.SkillGodMode && shield.enabled);
        // While the shield is up, a 100-point hit leaves life at the full 220. The 85 cooldown
        // label is hidden in the pause menu.
        Worm.Instance.RecalculateHp(-100);
        Assert.Equal(220f, Play.Hp);
        Assert.True(Play.Shown("85"));
        Play.Do("frames 215");
        Assert.False(Skills.SkillGodMode || shield.enabled);
        Play.Do("key Escape");
        Assert.False(Play.Shown("85") || Play.Shown("78"));
    }
}
