/*
 * Checks how each map's enemies appear and what each kind does to the worm. Enemies are either
 * placed directly with Play.Spawn at an x and z, or brought by the map's spawn points as frames
 * run. Picks samples EnemyPattern.getEnemy many times to see which names a collection can produce
 * at the current level. Each kind's effect is read from the worm's hp and exp, the labels shown,
 * Time.timeScale, the ambient light and the objects left in the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Collects distinct names, so the result tells which enemies a collection can yield but not
    /// how often; a rare kind can be missed when the count is small.
    /// </summary>
    static HashSet<string> Picks(int collection, int count)
    {
        HashSet<string> names = new HashSet<string>();
        for (int i = 0; i < count; i++) names.Add(EnemyPattern.getEnemy(collection).name);
        return names;
    }

    [Fact]
    public void SpawnPointsBringTheMapsEnemiesByLevel()
    {
        Play.Map("desert", true);
        HashSet<string> roots = new HashSet<string>();
        for (int i = 0; i < 8; i++)
        {
            Play.Do("frames 50");
            // Only root objects are gathered, so parts attached to an enemy add no names.
            roots.UnionWith(Engine.Objects.Where(o => o.transform.parent == null).Select(o => o.name));
        }
        Assert.Contains("EnemyMine", roots);
        Assert.Contains("EnemyAbdul", roots);
        Assert.DoesNotContain("enemyTank", roots);
        // Collection 2 can't yield PlaneMother at the starting level; after four "key L" commands
        // it can.
        Assert.DoesNotContain("PlaneMother", Picks(2, 100));
        for (int i = 0; i < 4; i++) Play.Do("key L");
        Assert.Contains("PlaneMother", Picks(2, 200));
        Assert.Contains("EnemyMineField", Picks(3, 100));
        Play.Do("frames 1800");
        // After 1800 more frames, no active root object is left behind the worm at a z below -10.
        Assert.Empty(Engine.Objects.Where(o => o.activeInHierarchy && o.transform.parent == null && o.transform.position.z < -10));

        Play.Map("cemetery", true);
        // On the cemetery, collection 2 yields exactly these two names and collection 3 yields
        // only LavaHole.
        Assert.Equal(new[] { "EnemyCaravan", "HourGlass" }, Picks(2, 100).OrderBy(n => n));
        Assert.Equal(new[] { "LavaHole" }, Picks(3, 20));

        Play.Map("cemetery");
        // Engine.Objects lists inactive objects too, so the spawner is found before
        // SetActive(true) wakes it; with activation set to false first, 600 frames bring no lava
        // hole.
        GameObject mines = Engine.Objects.Single(o => o.name == "SpawnMines");
        mines.GetComponent<SpawnPointMine>().activation = false;
        mines.SetActive(true);
        Play.Do("frames 600");
        Assert.Empty(Play.All<LavaHole>());
    }

    [Fact]
    public void EachKindIsEatenOrRammedByItsRule()
    {
        Play.Map("desert", false, ("desertstats.shell", 10));
        Play.Do("frames 1");
        Worm.FireDmg(200);
        // With shell 10, 200 fire damage leaves 110 hp; eating an Abdul adds 20, to 130, and shows
        // the "20" label.
        Assert.Equal(110f, Play.Hp);
        EnemyAbdul abdul = Play.Spawn<EnemyAbdul>("EnemyAbdul", 0, 3);
        Play.Do("frames 15");
        Assert.True(abdul == null);
        Assert.Equal(130f, Play.Hp);
        Assert.True(Play.Shown("20"), "the heal label");

        Play.Spawn<enemyAbdulT>("enemyAbdulT", 0, 3);
        Play.Do("frames 15");
        // An enemyAbdulT costs 33, leaving 97, compared to one decimal place, and shows a "-33"
        // label.
        Assert.Equal(130f - 33f, Play.Hp, 1);
        Assert.True(Play.Shown("-33"), "the damage label");

        Play.Do("frames 200");
        Play.Spawn<Enemy>("Enemy", 0, 4);
        Play.Do("frames 4");
        // Ramming an Enemy slows the worm below 16 and costs 20 more, from 97 to 77.
        Assert.True(Worm.currentSpeed < 16f);
        Assert.Equal(97f - 20f, Play.Hp, 1);

        Play.Do("frames 100");
        float exp = Play.Exp;
        Play.Spawn<EnemyH2>("EnemyH2", 0, 4);
        Play.Do("frames 100");
        // Eating an EnemyH2 gives 60 exp.
        Assert.Equal(exp + 60f, Play.Exp);
    }

    [Fact]
    public void GunmenHurtTheWormUnlessItHidesUnderground()
    {
        Play.Map("desert", false, ("desertskill.Heal", 1));
        Play.Do("frames 1");
        Play.Spawn<enemyAk47>("enemyAk47", 5, 5);
        Play.Do("frames 10");
        // Ten frames near a gunman take hp to 212; once the worm is underground, a second gunman
        // leaves it back at 220 after 100 frames.
        Assert.Equal(212f, Play.Hp);
        Play.Do("click underground");
        Play.Spawn<enemyAk47>("enemyAk47", -5, 5);
        Play.Do("frames 100");
        Assert.Equal(220f, Play.Hp);
    }

    [Fact]
    public void MinesMineFieldsAndLavaHurtOnce()
    {
        Play.Map("desert");
        Play.Do("frames 1");
        Play.Spawn<EnemyMine>("EnemyMine", 0, 5);
        Play.Spawn<EnemyMineField>("EnemyMineField", 0, 8);
        Play.Spawn<LavaHole>("LavaHole", 0, 0);
        Play.Spawn<EnemyMineField>("EnemyMineField", 4, 20);
        Play.Spawn<LavaHole>("LavaHole", 20, 20);
        Play.Do("frames 150");
        // Five hazards cause only three losses, 220 − 30 − 60 − 100 = 30: the mine, a minefield
        // and a lava hole each hurt once, and after 150 frames none of the five is left.
        Assert.Equal(220f - 30f - 60f - 100f, Play.Hp);
        Assert.Empty(Play.All<EnemyMine>());
        Assert.Empty(Play.All<EnemyMineField>());
        Assert.Empty(Play.All<LavaHole>());
    }

    [Fact]
    public void HourglassSlowsTimeTintsTheLightAndLetsSixGhoulsLoose()
    {
        Play.Map("cemetery", false, ("cemeterystats.mass", 100));
        Play.Do("frames 1");
        Play.Spawn<HourGlass>("HourGlass", 0, 0);
        Play.Do("frames 200");
        // 200 frames after the hourglass appears, time runs at a tenth of normal speed and six
        // ghouls are out; the colour is compared as text, so only its printed digits must match.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(new Color(0.945f, 0.368f, 0.004f).ToString(), RenderSettings.ambientLight.ToString());
        Assert.Equal(6, Play.All<EnemyGhoul>().Count());
        Play.Do("frames 220");
        // 220 frames later time is back to normal and the hourglass is gone.
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Play.All<HourGlass>());
    }

    [Fact]
    public void HerdsChargeInALineOfTwoToFour()
    {
        Play.Map("desert");
        Play.Spawn<RhinoMother>("RhinoMother", 0, 10);
        Play.Do("frames 1");
        // Sorting by x puts neighbours in the line next to each other in the array; the first two
        // must be 5 apart, to one decimal place.
        enemyRhinoceros[] rhinos = Play.All<enemyRhinoceros>().OrderBy(r => r.transform.position.x).ToArray();
        Assert.InRange(rhinos.Length, 2, 4);
        Assert.Equal(5f, rhinos[1].transform.position.x - rhinos[0].transform.position.x, 1);
        Assert.Empty(Play.All<RhinoMother>());
        Play.Spawn<PlaneMother>("PlaneMother", 0, 10);
        Play.Do("frames 1");
        // A PlaneMother likewise spawns two to four enemyRhinocerosT.
        Assert.InRange(Play.All<enemyRhinocerosT>().Count(), 2, 4);
    }
}
