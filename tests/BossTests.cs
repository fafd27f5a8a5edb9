/*
 * Plays both boss fights frame by frame through the Play helpers and checks what each boss does
 * and how it dies. Each test loads a map with chosen saved stats and skills, runs one frame, seeds
 * RandomNumber through Seed and only then summons the boss, so the boss's attacks repeat from run
 * to run. Damage to the boss is read from the width of the "bossbarfill" rectangle in the last GUI
 * frame. Ram drives that bar down hit by hit until the boss is destroyed, after which the end
 * credits appear and then the menu.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Takes the last matching item of GUI.LastFrame, so it throws if the bar was not drawn that
    /// frame; the width shrinks as the boss loses health.
    /// </summary>
    static float BarWidth { get { return GUI.LastFrame.Last(c => c.text == "bossbarfill").rect.width; } }

    /// <summary>Puts the boss on the worm, as a ram does, until it takes the hit.</summary>
    static void Ram(Component boss, int times)
    {
        for (int i = 0; i < times; i++)
        {
            float width = BarWidth;
            // Stops as soon as the bar narrows, after 150 frames without a change, or once the
            // boss compares equal to null, which Object's == does for a destroyed object; a hit
            // that times out is not reported.
            for (int frame = 0; frame < 150 && boss != null && BarWidth == width; frame++)
            {
                boss.transform.position = new Vector3(0, 0, 2);
                Play.Do("frames 1");
            }
        }
    }

    /// <summary>Seeds the game's random numbers, so the boss's choice of attacks is the same every run.</summary>
    static void Seed(int seed)
    {
        // Reflection replaces RandomNumber's private static field random with a System.Random
        // built from the seed; the tests call it before the boss command so that the boss draws
        // from the fresh sequence.
        typeof(RandomNumber).GetField("random", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new System.Random(seed));
    }

    [Fact]
    public void DesertBossAttacksRetreatsSendsMinionsAndDiesIntoTheCredits()
    {
        Play.Map("desert", false, ("desertstats.mass", 100), ("desertskill.FireBall", 1));
        Play.Do("frames 1");
        Seed(3);
        Play.Do("boss");
        enemyBossFlying boss = Play.One<enemyBossFlying>();
        BossLaser laser = boss.GetComponent<enemyBossShooting>().LaserTemplate;
        Play.Do("frames 90");
        // After 90 frames the boss has flown in to a z between 19 and 22.
        Assert.InRange(boss.transform.position.z, 19f, 22f);
        float hp = Play.Hp;
        bool lasered = false, fireball = false;
        // Runs single frames so that an attack lasting one frame is still seen: the laser counts
        // when its object is active, and a fireball counts when any BossFireBall exists.
        for (int i = 0; i < 300; i++)
        {
            Play.Do("frames 1");
            lasered |= laser.gameObject.activeSelf;
            fireball |= Play.All<BossFireBall>().Any();
        }
        Assert.True(lasered && fireball);
        Assert.True(Play.Hp < hp);
        Play.Do("frames 150");
        // 150 frames later the boss has retreated to a z of 69 to 72, and 200 frames after that
        // its gunmen or Abduls are on the field.
        Assert.InRange(boss.transform.position.z, 69f, 72f);
        Play.Do("frames 200");
        Assert.NotEmpty(Play.All<enemyAk47>().Cast<Component>().Concat(Play.All<EnemyAbdul>()));

        Play.Do("click fireball");
        Play.Do("frames 8");
        // The fireball gets 8 frames, then the boss is put at z 15 in its path; the hit leaves the
        // bar at 180.5.
        boss.transform.position = new Vector3(0, 0, 15);
        Play.Do("frames 10");
        Assert.Equal(180.5f, BarWidth);
        Ram(boss, 1);
        // One ram takes 9.5 off the bar, from 180.5 to 171, so 18 more (19 in all, 19 × 9.5 =
        // 180.5) empty it and destroy the boss.
        Assert.Equal(171f, BarWidth);
        Ram(boss, 18);
        Assert.True(boss == null);
        // Killing the desert boss unlocks the heal skill, leaves no active Upgrade object and
        // brings up the EndCredits object.
        Assert.True(Skills.SkillHeal);
        Assert.False(GameObject.Find("Upgrade"));
        Assert.Single(Play.All<EndCredits>(), c => c.name == "EndCredits");
        Play.Do("frames 2");
        Play.Do("click Tap to exit to menu");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void CemeteryBossBlastsBurnsAndDiesIntoTheCredits()
    {
        Play.Map("cemetery", false, ("cemeterystats.mass", 500));
        Play.Do("frames 1");
        Seed(1);
        Play.Do("boss");
        enemyBossFlying2 boss = Play.One<enemyBossFlying2>();
        enemyBossShooting2 shooting = boss.GetComponent<enemyBossShooting2>();
        Play.Do("frames 90");
        // The state numbers 2 and 4 belong to the boss itself and are checked as they are.
        Assert.Equal(2, boss.state);
        float hp = Play.Hp;
        bool blast = false, flame = false;
        for (int i = 0; i < 600; i++)
        {
            Play.Do("frames 1");
            blast |= shooting.Led3.enabled && shooting.shoot0_emiter0.emit;
            flame |= shooting.shoot1_turret_emiter.emit || shooting.shoot2_turret_emiter.emit;
        }
        Assert.True(blast && flame);
        // Over 600 frames the worm must lose at least 600 times its shell stat, which is on
        // average at least one shell's worth per frame.
        Assert.True(Play.Hp <= hp - 600f * Worm.Instance.shell);
        Play.Do("frames 250");
        Assert.Equal(4, boss.state);
        Assert.NotEmpty(Play.All<EnemyGhoul>().Cast<Component>().Concat(Play.All<enemyGhost>()));
        Ram(boss, 20);
        // The worm survives the 20 rams, and the cemetery boss ends in EndCredits2 rather than
        // EndCredits.
        Assert.False(Worm.Instance.DeadFlag);
        Assert.True(boss == null);
        Assert.Single(Play.All<EndCredits>(), c => c.name == "EndCredits2");
        Play.Do("frames 2");
        Play.Do("click Tap to exit to menu");
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
