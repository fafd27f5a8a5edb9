// The enemy templates (Resources "enemies/NAME"), the bosses and the end credits, one a kind,
// with blank placeholder art and sounds.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Each entry is a name and a wiring action. Register turns each entry into "enemies/NAME", and
    /// each load runs the action on a fresh root of that name. The sub-objects that some templates
    /// hide with Off are inactive children the enemy keeps as its own templates.
    /// </summary>
    static readonly (string, Action<GameObject>)[] Templates =
    {
        ("Enemy", o =>
        {
            Enemy e = Add<Enemy>(o);
            // Collide scales the root itself, so every child created after it is scaled by 2 as
            // well.
            Collide(o, 2);
            // Two renderers, with the Model hidden and the Placeholder shown.
            e.renderery = new Renderer[] { Rend(o, "Model", false), Rend(o, "Placeholder") };
            e.hp = 30; e.frontDamage = 50; e.slowDown = 5; e.exp = 50;
            e.particleWood = true; e.particleDust = true;
            e.DeathSound = Clip("crash");
            // The FireBallRecever's exp is set to the same 50 as the enemy's own exp. The later
            // templates keep the same pairing.
            Receiver(o, 50);
        }),
        ("EnemyAbdul", o =>
        {
            EnemyAbdul e = Add<EnemyAbdul>(o);
            // Level-of-detail lists of one renderer each: the near Model starts hidden and the Far
            // one starts shown.
            e.rendereryLod1 = new Renderer[] { Rend(o, "Model", false) };
            e.rendereryLod2 = new Renderer[] { Rend(o, "Far") };
            e.hp = 20; e.exp = 20; e.DeathSound = Clip("scream");
            Receiver(o, 20);
            Add<FovDestroyer>(o);
            Add<ScreamReceiver>(o);
        }),
        ("enemyAbdulT", o =>
        {
            // This template takes single renderers where EnemyAbdul takes arrays.
            enemyAbdulT e = Add<enemyAbdulT>(o);
            e.rendererLod1 = Rend(o, "Model", false);
            e.rendererLod2 = Rend(o, "Far");
            e.dmg = 60; e.exp = 30; e.DeathSound = Clip("boom");
            Receiver(o, 30);
            Add<FovDestroyer>(o);
        }),
        ("enemyAk47", o =>
        {
            enemyAk47 e = Add<enemyAk47>(o);
            // Flash makes a MuzzleFlash child with both a Renderer and a muzzleFlash component,
            // and returns the renderer.
            e.muzzleFlashRenderer = Flash(o);
            e.hp = 15; e.exp = 30; e.shotDamage = 8; e.DeathSound = Clip("scream"); e.fireSound = Clip("ak47");
            Receiver(o, 30);
            Add<FovDestroyer>(o);
            Add<ScreamReceiver>(o);
        }),
        ("enemyBazooka", o =>
        {
            enemyBazooka e = Add<enemyBazooka>(o);
            e.muzzleFlashRenderer = Flash(o);
            e.hp = 15; e.exp = 40; e.shotDamage = 25; e.DeathSound = Clip("scream"); e.fireSound = Clip("bazooka");
            Receiver(o, 40);
            Add<FovDestroyer>(o);
            Add<ScreamReceiver>(o);
        }),
        ("enemyBow", o =>
        {
            enemyBow e = Add<enemyBow>(o);
            e.muzzleFlashRenderer = Flash(o);
            e.hp = 15; e.exp = 30; e.shotDamage = 10; e.DeathSound = Clip("bones"); e.fireSound = Clip("bow");
            Receiver(o, 30);
            Add<FovDestroyer>(o);
            Add<ScreamReceiver>(o);
        }),
        ("EnemyBiker", o =>
        {
            EnemyBiker e = Add<EnemyBiker>(o);
            Collide(o, 2);
            // The turret is a child one unit up, and the flash hangs under the turret rather than
            // the root. EnemyH2Minigun below does the same.
            e.Turret = Obj("Turret", o, 0, 1, 0);
            e.muzzleFlashRenderer = Flash(e.Turret);
            // This class names its health Hp, with a capital.
            e.Hp = 20; e.exp = 40; e.DeathSound = Clip("crash"); e.fireSound = Clip("uzi");
            Receiver(o, 40);
            Add<FovDestroyer>(o);
        }),
        ("EnemyH2", o =>
        {
            EnemyH2 e = Add<EnemyH2>(o);
            Collide(o, 3);
            e.exp = 60; e.DeathSound = Clip("crash");
            Receiver(o, 60);
        }),
        ("EnemyH2Minigun", o =>
        {
            EnemyH2Minigun e = Add<EnemyH2Minigun>(o);
            Collide(o, 3);
            e.Turret = Obj("Turret", o, 0, 1, 0);
            e.muzzleFlashRenderer = Flash(e.Turret);
            e.frontDamage = 40; e.exp = 80; e.DeathSound = Clip("crash"); e.fireSound = Clip("minigun");
            Receiver(o, 80);
            Add<FovDestroyer>(o);
        }),
        ("enemyH2Medic", o =>
        {
            enemyH2Medic e = Add<enemyH2Medic>(o);
            Collide(o, 3);
            e.hp = 100; e.exp = 40; e.DeathSound = Clip("crash");
            Receiver(o, 40);
        }),
        ("EnemySwat", o =>
        {
            EnemySwat e = Add<EnemySwat>(o);
            Collide(o, 3);
            e.exp = 60; e.DeathSound = Clip("crash");
            // The signal is its own child, 1.5 units up, carrying policeCarSignal.
            Add<policeCarSignal>(Obj("Signal", o, 0, 1.5f, 0));
            Receiver(o, 60);
        }),
        ("EnemyMineTruck", o =>
        {
            EnemyMineTruck e = Add<EnemyMineTruck>(o);
            Collide(o, 3);
            // The Mine is an inactive child with its own EnemyMine and death sound. The truck
            // keeps it as the template for the mines it drops, with MineDistance 15.
            e.MineTemplate = Add<EnemyMine>(Off(Obj("Mine", o)));
            e.MineTemplate.DeathSound = Clip("boom");
            e.MineDistance = 15; e.exp = 60; e.DeathSound = Clip("crash");
            Receiver(o, 60);
        }),
        ("enemyTank", o =>
        {
            enemyTank e = Add<enemyTank>(o);
            Collide(o, 3);
            // The intact hull and tower start shown, and the wreck renderers start hidden.
            e.renderer11 = Rend(o, "Hull"); e.renderer12 = Rend(o, "Tower");
            e.renderer21 = Rend(o, "HullWreck", false); e.renderer22 = Rend(o, "TowerWreck", false);
            e.KickSound = Clip("kick"); e.DeathSound = Clip("boom");
            // The turret is a child 1.5 units up with its own puff and flash renderers and the
            // cannon sound.
            EnemyTankTurret turret = Add<EnemyTankTurret>(Obj("Turret", o, 0, 1.5f, 0));
            turret.muzzlePuffRenderer = Rend(turret.gameObject, "Puff");
            turret.muzzleFlashRenderer = Flash(turret.gameObject);
            turret.fireSound = Clip("cannon");
            // The fireball receiver gives 400 exp. This template sets no exp on enemyTank itself.
            Receiver(o, 400);
            Add<FovDestroyer>(o);
        }),
        ("EnemyCaravan", o =>
        {
            EnemyCaravan e = Add<EnemyCaravan>(o);
            e.animacja = Add<Animation>(o);
            e.BombSlots = new Transform[4];
            // Four slots along x at -3, -1, 1 and 3, two units up.
            for (int i = 0; i < 4; i++) e.BombSlots[i] = Obj("Slot" + i, o, -3 + 2 * i, 2, 0).transform;
            // The bomb is an inactive child kept as BombTemplate. Its bomb field points at its own
            // transform, and it carries a FovDestroyer of its own apart from the caravan's.
            GameObject bomb = Off(Obj("CaravanBomb", o));
            Add<Animation>(bomb);
            CaravanBomb b = Add<CaravanBomb>(bomb);
            b.bomb = bomb.transform;
            b.kaboom = Emitters(bomb, "Kaboom", 1)[0];
            b.pumpkin = Rend(bomb, "Pumpkin");
            b.detonationSound = Clip("boom");
            Add<FovDestroyer>(bomb);
            e.BombTemplate = bomb;
            e.exp = 500; e.DeathSound = Clip("crash");
            Receiver(o, 500);
            Add<FovDestroyer>(o);
        }),
        ("EnemyStone", o =>
        {
            EnemyStone e = Add<EnemyStone>(o);
            Collide(o, 2);
            e.Damage = 20; e.slowDown = 5; e.particleStones = true; e.particleDust = true;
            e.DeathSound = Clip("stone");
        }),
        ("EnemyDecoration", o =>
        {
            EnemyDecoration e = Add<EnemyDecoration>(o);
            Collide(o, 1);
            e.particleWood = true;
        }),
        ("EnemyTomahawkMan", o => { Add<EnemyTomahawkMan>(o).speed = -3; Add<FovDestroyer>(o); }),
        ("enemyRhinoceros", o => Rhino(o)),
        ("enemyRhinocerosT", o => Plane(o)),
        ("RhinoMother", o => Add<RhinoMother>(o).rhino = Off(Rhino(Obj("Rhino", o)))),
        ("PlaneMother", o => Add<PlaneMother>(o).rhino = Off(Plane(Obj("Plane", o)))),
        ("EnemyBomber", o =>
        {
            EnemyBomber e = Add<EnemyBomber>(o);
            // The bomber's own firing and speed values. Its exp is 100, and no FireBallRecever is
            // added.
            e.speed = 5; e.FireRate = 20; e.FireTimer = 10; e.FireSpreed = 3; e.exp = 100;
            GameObject bomb = Off(Obj("Bomb", o));
            Add<AudioSource>(bomb);
            Add<ParticleEmitter>(bomb);
            EnemyBomberBomb b = Add<EnemyBomberBomb>(bomb);
            b.KaboomSound = Clip("boom");
            // The bomb has two emitters: one on the bomb itself, added above, and one on the child
            // Smoke0, which becomes particleEmitter2.
            b.particleEmitter2 = Emitters(bomb, "Smoke", 1)[0];
            e.BombTemplate = bomb;
        }),
        ("EnemyMine", o => Add<EnemyMine>(o).DeathSound = Clip("boom")),
        ("EnemyMineField", o => { EnemyMineField e = Add<EnemyMineField>(o); e.dmg = 60; e.DeathSound = Clip("boom"); Add<FovDestroyer>(o); }),
        ("LavaHole", o =>
        {
            LavaHole e = Add<LavaHole>(o);
            // dmg 100 on contact.
            e.dmg = 100; e.DeathSound = Clip("lava");
            // Culled lower than -7, so a hole as wide as 30 is gone only after the worm's row.
            Add<FovDestroyer>(o).b = -10;
        }),
        ("EnemyGhoul", o => Ghoul(o)),
        ("EnemyGhoulMoving", o =>
        {
            // This wiring is the same as Ghoul's, except Fireball takes the fireball's GameObject
            // here, where EnemyGhoul takes the EnemyGhoulFireball component.
            EnemyGhoulMoving e = Add<EnemyGhoulMoving>(o);
            e.ghoulAnimation = Add<Animation>(o);
            e.MuzzleFlash = Rend(Obj("Hand", o, 0, 1, 0.5f), "MuzzleFlash");
            e.Fireball = GhoulFireball(o).gameObject;
            e.hp = 30; e.exp = 40; e.DeathSound = Clip("ghoul"); e.fireSound = Clip("fire");
            Receiver(o, 40);
            Add<FovDestroyer>(o);
            Add<ScreamReceiver>(o);
        }),
        ("enemyGhost", o =>
        {
            enemyGhost e = Add<enemyGhost>(o);
            // Two renderers, Good and Bad, both shown, plus two death sounds.
            e.goodGhost = Rend(o, "Good");
            e.badGhost = Rend(o, "Bad");
            e.hp = 40; e.dmg = 60; e.exp = 30; e.DeathSound1 = Clip("ghost"); e.DeathSound2 = Clip("ghost2");
            Receiver(o, 30);
            Add<FovDestroyer>(o);
        }),
        ("enemyLich", o =>
        {
            enemyLich e = Add<enemyLich>(o);
            // The ray is a child two units up. Its Renderer goes in LicheRayRenderer and its
            // transform in LicheRay.
            e.LicheRay = Obj("Ray", o, 0, 2, 0).transform;
            e.LicheRayRenderer = Add<Renderer>(e.LicheRay.gameObject);
            e.DeathSound = Clip("lich"); e.Firesound = Clip("ray");
            Receiver(o, 200);
            Add<FovDestroyer>(o);
        }),
        ("enemyEvilGnome", o => { enemyEvilGnome e = Add<enemyEvilGnome>(o); e.dmg = 40; e.exp = 30; e.DeathSound = Clip("gnome"); }),
        ("HourGlass", o =>
        {
            // The renderer sits on the root. Fovdistroyer holds the hourglass's own FovDestroyer,
            // and ghoul0 is an inactive child ghoul that Ghoul wires in full.
            Add<Renderer>(o);
            HourGlass h = Add<HourGlass>(o);
            h.Fovdistroyer = Add<FovDestroyer>(o);
            h.Icon = Obj("Icon", o).transform;
            h.ghoul0 = Off(Ghoul(Obj("Ghoul", o)));
            h.exp = 200; h.DeathSound = Clip("hourglass");
        }),
    };

    /// <summary>
    /// Sets a uniform scale, overriding the 1 that Obj or new GameObject gave, and then adds the
    /// collider. For example, Collide(o, 3) gives the scale (3, 3, 3).
    /// </summary>
    static void Collide(GameObject o, float size)
    {
        o.transform.localScale = new Vector3(size, size, size);
        Add<Collider>(o);
    }

    /// <summary>
    /// The MuzzleFlash child carries both the Renderer and a muzzleFlash component. Only the
    /// renderer is returned.
    /// </summary>
    static Renderer Flash(GameObject parent)
    {
        Renderer r = Rend(parent, "MuzzleFlash");
        Add<muzzleFlash>(r.gameObject);
        return r;
    }

    /// <summary>
    /// Adds a FireBallRecever and sets its exp.
    /// </summary>
    static void Receiver(GameObject o, int exp) { Add<FireBallRecever>(o).exp = exp; }

    /// <summary>
    /// Sets the scale to 3 with a collider, an Animation, dmg 200 and exp 300, and returns o for
    /// chaining.
    /// </summary>
    static GameObject Rhino(GameObject o)
    {
        Collide(o, 3);
        Add<Animation>(o);
        enemyRhinoceros e = Add<enemyRhinoceros>(o);
        e.dmg = 200; e.exp = 300; e.DeathSound = Clip("rhino");
        Add<FovDestroyer>(o);
        return o;
    }

    /// <summary>
    /// The same as Rhino, but without an Animation, and with dmg 300 and exp 400.
    /// </summary>
    static GameObject Plane(GameObject o)
    {
        Collide(o, 3);
        enemyRhinocerosT e = Add<enemyRhinocerosT>(o);
        e.dmg = 300; e.exp = 400; e.DeathSound = Clip("crash");
        Add<FovDestroyer>(o);
        return o;
    }

    /// <summary>
    /// An inactive child one unit up and one ahead of the ghoul, with a Renderer. It does 30 shot
    /// damage at speed 10.
    /// </summary>
    static EnemyGhoulFireball GhoulFireball(GameObject ghoul)
    {
        GameObject ball = Off(Obj("Fireball", ghoul, 0, 1, 1));
        Add<Renderer>(ball);
        EnemyGhoulFireball f = Add<EnemyGhoulFireball>(ball);
        f.shotDamage = 30; f.speed = 10; f.Sound = Clip("fireball");
        return f;
    }

    /// <summary>
    /// Returns o, so HourGlass can wrap it in Off as an inactive child.
    /// </summary>
    static GameObject Ghoul(GameObject o)
    {
        EnemyGhoul e = Add<EnemyGhoul>(o);
        e.ghoulAnimation = Add<Animation>(o);
        e.MuzzleFlash = Rend(Obj("Hand", o, 0, 1, 0.5f), "MuzzleFlash");
        e.Fireball = GhoulFireball(o);
        e.hp = 30; e.exp = 40; e.DeathSound = Clip("ghoul"); e.fireSound = Clip("fire");
        Receiver(o, 40);
        Add<FovDestroyer>(o);
        Add<ScreamReceiver>(o);
        return o;
    }

    /// <summary>
    /// Made with new GameObject rather than Obj, so the transform is left as the constructor sets
    /// it. Its two emitters are Fireworks0 and Fireworks1.
    /// </summary>
    static GameObject Credits(string name)
    {
        GameObject o = new GameObject(name);
        EndCredits credits = Add<EndCredits>(o);
        credits.Sound1 = Clip("fireworks");
        credits.guiSkin = Skin();
        ParticleEmitter[] fireworks = Emitters(o, "Fireworks", 2);
        credits.Particle1 = fireworks[0];
        credits.Particle2 = fireworks[1];
        return o;
    }

    /// <summary>
    /// GameObject.Find needs "Worm" and "Upgrade" to exist already, which is why Game builds both
    /// before calling this. The four boss components are cross-linked: flying holds shooter,
    /// spawner and health, and health points back to flying.
    /// </summary>
    static GameObject BossOfTheDesert()
    {
        GameObject o = Off(Obj("Boss"));
        Renderer body = Add<Renderer>(o);
        Animation animation = Add<Animation>(o);
        enemyBossFlying flying = Add<enemyBossFlying>(o);
        enemyBossShooting shooting = Add<enemyBossShooting>(o);
        enemyBossSpawning spawning = Add<enemyBossSpawning>(o);
        enemyBossHealth health = Add<enemyBossHealth>(o);
        flying.shooter = shooting; flying.spawner = spawning; flying.health = health;
        flying.ComeInSound = Clip("comein"); flying.ComeToMeSound = Clip("cometome"); flying.GoOutSound = Clip("goout");
        shooting.animacja = animation;
        shooting.BallSound = Clip("ball");
        // An inactive child at (0, 2, -2) with a Renderer, used as the template for the boss's
        // fireballs.
        shooting.fireballTemplate = Off(Obj("BossFireBall", o, 0, 2, -2));
        Add<Renderer>(shooting.fireballTemplate);
        GameObject laserStart = Obj("LaserStart", o, 0, 1, -1);
        // An inactive 3 by 3 by 40 box with a collider. It runs from the LaserStart child to the
        // worm's transform and targets the worm's mouth collider.
        GameObject laser = Off(Obj("Laser", o));
        laser.transform.localScale = new Vector3(3, 3, 40);
        Add<Collider>(laser);
        BossLaser bossLaser = Add<BossLaser>(laser);
        bossLaser.Start = laserStart.transform;
        bossLaser.End = GameObject.Find("Worm").transform;
        bossLaser.Target = ((Worm)GameObject.Find("Worm").GetComponent(typeof(Worm))).colliderEat;
        bossLaser.laser1 = Clip("laser1"); bossLaser.laser2 = Clip("laser2");
        shooting.LaserTemplate = bossLaser;
        health.flying = flying;
        health.Hurt = Clip("hurt"); health.BossHpBar1 = Tex("bossbar"); health.BossHpBar2 = Tex("bossbarfill");
        health.bossRenderer = body;
        // The Upgrade object is listed for the boss health to disable.
        health.toDisable = new GameObject[] { GameObject.Find("Upgrade") };
        return o;
    }

    /// <summary>
    /// Wires flying and health like the desert boss. Shooting differs: it gets four blast emitters,
    /// three hidden LED renderers and two turrets at x = 2 and -2, each with one Flame emitter.
    /// </summary>
    static GameObject BossOfTheCemetery()
    {
        GameObject o = Off(Obj("Boss"));
        Renderer body = Add<Renderer>(o);
        Animation animation = Add<Animation>(o);
        enemyBossFlying2 flying = Add<enemyBossFlying2>(o);
        enemyBossShooting2 shooting = Add<enemyBossShooting2>(o);
        enemyBossSpawning2 spawning = Add<enemyBossSpawning2>(o);
        enemyBossHealth2 health = Add<enemyBossHealth2>(o);
        flying.shooter = shooting; flying.spawner = spawning; flying.health = health;
        flying.ComeInSound = Clip("comein"); flying.ComeToMeSound = Clip("cometome"); flying.GoOutSound = Clip("goout");
        shooting.animacja = animation;
        shooting.FireFlame = Clip("flame"); shooting.LoadBlast = Clip("load"); shooting.FireBlast = Clip("blast");
        // Blast0 to Blast3 become shoot0_emiter0 to shoot0_emiter3 in order.
        ParticleEmitter[] blast = Emitters(o, "Blast", 4);
        shooting.shoot0_emiter0 = blast[0]; shooting.shoot0_emiter1 = blast[1];
        shooting.shoot0_emiter2 = blast[2]; shooting.shoot0_emiter3 = blast[3];
        shooting.Led1 = Rend(o, "Led1", false); shooting.Led2 = Rend(o, "Led2", false); shooting.Led3 = Rend(o, "Led3", false);
        shooting.shoot1_turret = Obj("TurretRight", o, 2, 1, 0).transform;
        shooting.shoot1_turret_emiter = Emitters(shooting.shoot1_turret.gameObject, "Flame", 1)[0];
        shooting.shoot2_turret = Obj("TurretLeft", o, -2, 1, 0).transform;
        shooting.shoot2_turret_emiter = Emitters(shooting.shoot2_turret.gameObject, "Flame", 1)[0];
        health.flying = flying;
        health.Hurt = Clip("hurt"); health.BossHpBar1 = Tex("bossbar"); health.BossHpBar2 = Tex("bossbarfill");
        health.bossRenderer = body;
        health.toDisable = new GameObject[] { GameObject.Find("Upgrade") };
        return o;
    }
}
