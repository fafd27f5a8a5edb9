// Builds the scenes "Menu", "desert" and "cemetery" and the prefabs the scripts load, from the
// game's own components, with blank placeholder art and sounds, wired as the scripts read them.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The current game scene's boss, off until LvlSwitch (or the host's "boss") turns it on.</summary>
    public static GameObject Boss;

    /// <summary>
    /// Scene entries are builders that Engine.LoadScene runs. "desert" and "cemetery" share Game
    /// and differ only in the map name passed in. Asset entries are functions that Resources calls
    /// for each load.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["desert"] = () => Game("desert");
        Engine.Scenes["cemetery"] = () => Game("cemetery");
        // Registers "textures/tutekScreens/Tutek1" to "Tutek3", each a placeholder texture with
        // the matching name.
        for (int i = 1; i <= 3; i++) Asset("textures/tutekScreens/Tutek" + i, Tex("Tutek" + i));
        // Both credits keys build the same shape through Credits. Only the root object's name
        // differs.
        Resources.Assets["EndCredits"] = () => Engine.Prefab(() => Credits("EndCredits"));
        Resources.Assets["EndCredits2"] = () => Engine.Prefab(() => Credits("EndCredits2"));
        // Each pair becomes "enemies/NAME". That is the path that EnemyPattern's pattern entries
        // and the host's "spawn" command load.
        foreach (var t in Templates) Template(t.Item1, t.Item2);
    }

    /// <summary>
    /// The lambda captures one object, so every load of the path returns that same instance.
    /// </summary>
    static void Asset(string path, UnityEngine.Object o) { Resources.Assets[path] = () => o; }
    static void Template(string name, Action<GameObject> wire)
    {
        // Each load hands Engine.Prefab a builder that makes a fresh root named after the template
        // and runs its wiring on it.
        Resources.Assets["enemies/" + name] = () => Engine.Prefab(() => { GameObject o = new GameObject(name); wire(o); return o; });
    }

    // Placeholders and small builders.
    static Texture Tex(string name) { return new Texture { name = name }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }
    static GUISkin Skin() { return new GUISkin(); }
    /// <summary>
    /// AddComponent takes a Type, so the result is cast back to T. This lets callers set fields in
    /// the same expression.
    /// </summary>
    static T Add<T>(GameObject o) where T : Component { return (T)o.AddComponent(typeof(T)); }

    /// <summary>
    /// The parent is set first, so the rotation, position and scale that follow are local to it.
    /// For example, Obj("Jaws", worm, 0, 0, 3) sits 3 units ahead of the worm's origin.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, float scale = 1)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localRotation = Quaternion.identity;
        o.transform.localPosition = new Vector3(x, y, z);
        o.transform.localScale = new Vector3(scale, scale, scale);
        return o;
    }

    /// <summary>
    /// Returns its argument, so it can wrap Obj inline. The inactive objects it makes serve as
    /// templates or as bosses that are switched on later.
    /// </summary>
    static GameObject Off(GameObject o) { o.SetActive(false); return o; }

    /// <summary>
    /// Each renderer gets its own child object. Passing false hides it, as for the Model renderers
    /// while the Placeholder or Far renderers show.
    /// </summary>
    static Renderer Rend(GameObject parent, string name, bool enabled = true)
    {
        Renderer r = Add<Renderer>(Obj(name, parent));
        r.enabled = enabled;
        return r;
    }

    /// <summary>
    /// Children are numbered from 0, so Emitters(o, "Blood", 3) makes Blood0, Blood1 and Blood2,
    /// each with one ParticleEmitter.
    /// </summary>
    static ParticleEmitter[] Emitters(GameObject parent, string name, int count)
    {
        ParticleEmitter[] e = new ParticleEmitter[count];
        for (int i = 0; i < count; i++) e[i] = Add<ParticleEmitter>(Obj(name + i, parent));
        return e;
    }

    static GameObject MainCamera(GameObject parent)
    {
        // The camera sits 5.6 up and 5 back and is pitched down by 29 degrees. In the game scenes
        // these values are local to CameraDummy.
        GameObject camera = Obj("Main Camera", parent, 0, 5.6f, -5);
        camera.transform.rotation = Quaternion.Euler(29, 0, 0);
        Add<Camera>(camera);
        // This AudioSource carries the music. Menu plays it at once, and Game hands it to Upgrade
        // and Pause as their Music.
        AudioSource music = Add<AudioSource>(camera);
        music.clip = Clip("music");
        return camera;
    }

    static void Menu()
    {
        GameObject camera = MainCamera(null);
        camera.audio.Play();
        PlayMenu play = Add<PlayMenu>(Obj("PlayMenu"));
        play.Map1Texture = Tex("desert");
        play.Map2Texture = Tex("cemetery");
        play.Map3Texture = Tex("map3");
        play.MapLocked = Tex("locked");
        MainMenu main = Add<MainMenu>(Obj("MainMenu"));
        main.guiSkin = Skin();
        main.guiClick = Clip("click");
        main.Logotexture = Tex("logo");
        main.VinietTexture = Tex("vignette");
        OptionsMenu options = Add<OptionsMenu>(Obj("OptionsMenu"));
        options.SoundSkin = Skin();
        options.SoundPlusTexture = Tex("+");
        options.SoundMinusTexture = Tex("-");
        options.SoundFrame = Tex("frame");
        options.SoundFrame2 = Tex("frame2");
        options.SoundFill = Tex("fill");
        Add<ExitMenu>(Obj("ExitMenu"));
        Add<GetFool>(Obj("GetFool"));
    }

    /// <summary>
    /// The order of steps matters. The boss builders find "Worm" and "Upgrade" by name, so both are
    /// created before the boss. The camera comes first because the label, Upgrade and Pause wiring
    /// read its camera and audio.
    /// </summary>
    static void Game(string map)
    {
        // Only "desert" picks the desert boss. Any other map name gets the cemetery boss.
        bool desert = map == "desert";
        GameObject light = Obj("Light");
        Add<Light>(light);
        Add<LightReset>(light).kolor = new Color(1f, 0.95f, 0.8f);
        GameObject dummy = Obj("CameraDummy");
        Add<CameraDummy>(dummy);
        GameObject camera = MainCamera(dummy);
        Add<CameraStartAnimation>(camera);
        Gyro gyro = Add<Gyro>(Obj("Gyro"));
        gyro.innerDeadzone = 0.05f;
        gyro.outerDeadzone = 0.4f;
        Add<Skills>(Obj("Skills")).SkillsGuiSkin = Skin();

        EtiquetteManager labels = Add<EtiquetteManager>(Obj("EtiquetteManager"));
        labels.DamageColor = Color.red;
        labels.HpColor = new Color(0, 1, 0);
        labels.ExpColor = new Color(1, 1, 0);
        labels.etiquetteGuiSkin = Skin();
        // The labels get the Camera component of this scene's camera, the one under CameraDummy.
        labels.mainCamera = camera.camera;

        ExperienceManager experience = Add<ExperienceManager>(Obj("ExperienceManager"));
        experience.ExperienceGuiSkin = Skin();
        experience.TrypkiSound = Clip("triple");
        experience.MultikiSound = Clip("multi");
        experience.MasakeSound = Clip("massacre");
        experience.MultTexture1 = Tex("x1");
        experience.MultTexture2 = Tex("x2");
        experience.MultTexture3 = Tex("x3");
        experience.MultTexture5 = Tex("x5");
        experience.MultTextTexture2 = Tex("triple kill");
        experience.MultTextTexture3 = Tex("multi kill");
        experience.MultTextTexture5 = Tex("MASSACRE");

        GameObject levelUpObject = Obj("LevelUp");
        Add<AudioSource>(levelUpObject);
        LevelUp levelUp = Add<LevelUp>(levelUpObject);
        levelUp.LvlUpGuiSkin = Skin();
        levelUp.LvlUpSound = Clip("levelup");
        // A single emitter, on the child "Fireworks0".
        levelUp.fireworks = Emitters(levelUpObject, "Fireworks", 1)[0];

        GameObject upgradeObject = Obj("Upgrade");
        Add<AudioSource>(upgradeObject);
        Upgrade upgrade = Add<Upgrade>(upgradeObject);
        upgrade.UpgradeGuiSkin2 = Skin();
        upgrade.clickSound = Clip("click");
        // Upgrade and Pause share the camera's one AudioSource, the same one that carries the
        // scene's music.
        upgrade.Music = camera.audio;
        upgrade.Blinking = Tex("blinking");
        upgrade.NotBlinking = Tex("upgrade");
        upgrade.icon1 = Tex("fireball"); upgrade.icon2 = Tex("adrenaline"); upgrade.icon3 = Tex("strike");
        upgrade.icon4 = Tex("underground"); upgrade.icon5 = Tex("immortality");
        upgrade.BGtex = Tex("background"); upgrade.BGtex3 = Tex("description");

        Pause pause = Add<Pause>(Obj("Pause"));
        pause.guiskin = Skin();
        pause.clickSound = Clip("click");
        pause.Music = camera.audio;

        Add<FireballEmiter>(Obj("FireballEmiter"));
        // Ten balls, FireBall0 to FireBall9. Each has three Flame emitters: the first two become
        // particle1 and particle2, and the third becomes the explosion.
        for (int i = 0; i < 10; i++)
        {
            GameObject ball = Obj("FireBall" + i);
            Add<AudioSource>(ball);
            FireBall fireBall = Add<FireBall>(ball);
            fireBall.ExplosionSound = Clip("explosion");
            ParticleEmitter[] e = Emitters(ball, "Flame", 3);
            fireBall.particle1 = e[0];
            fireBall.particle2 = e[1];
            fireBall.particleExplode = e[2];
        }

        Worm(camera);
        Add<DemoCutter>(Obj("DemoCutter"));
        Add<Horyzont>(Obj("Horizon", null, 0, 0, 300)).speedMultiplay = 0.2f;
        // Four strips at z = 0, 25, 50 and 75.
        for (int i = 0; i < 4; i++) Add<TerrainStrip>(Obj("TerrainStrip" + i, null, 0, 0, 25 * i));

        GameObject line = Obj("SpawnLine");
        // patternCollectionNumer picks the list that EnemyPattern.getEnemy draws from: 0 for this
        // line, 2 for the car line and 1 for the path.
        SpawnPointMasterSingle master = Add<SpawnPointMasterSingle>(line);
        master.activation = true;
        master.wave_amount = 5;
        master.wave_sps = new Vector2(0.02f, 0.04f);
        master.wave_distribution = new Vector3(1, 0.5f, 1);
        master.patternCollectionNumer = 0;
        GameObject cars = Obj("SpawnCars");
        SpawnPointMasterSingle carLine = Add<SpawnPointMasterSingle>(cars);
        carLine.activation = true;
        carLine.lineName = "cars";
        carLine.wave_amount = 3;
        carLine.wave_vector = new Vector3(20, 0, 100);
        carLine.wave_sps = new Vector2(0.005f, 0.01f);
        carLine.wave_distribution = new Vector3(1, 1, 1);
        carLine.patternCollectionNumer = 2;
        SpawnPointIndependentPathGenerator path = Add<SpawnPointIndependentPathGenerator>(Obj("SpawnPath"));
        path.activation = true;
        path.patternCollectionNumer = 1;
        path.wave_sps = new Vector2(0.005f, 0.01f);
        GameObject mines = Obj("SpawnMines");
        Add<SpawnPointMine>(mines).activation = true;

        // Each load of a game scene replaces Boss with a new boss, which Off leaves inactive.
        Boss = desert ? BossOfTheDesert() : BossOfTheCemetery();
        LvlSwitch lvlSwitch = Add<LvlSwitch>(Obj("LvlSwitch"));
        lvlSwitch.TurnOn = new GameObject[] { Boss };
        // LvlSwitch gets the boss to turn on and the main line, car line and mines objects to turn
        // off. The path generator is not in either list.
        lvlSwitch.TurnOff = new GameObject[] { line, cars, mines };

        // Scenery.
        Add<RandomSpin>(Obj("Tumbleweed", null, 30, 2, 60)).maxAngularVelocity = 3;
        GameObject gyroTest = Obj("GyroArrow", null, 0, 8, 40);
        Add<gyroTest>(gyroTest).y = true;
        // Both runners share the same start and end transforms, 80 ahead and 40 to either side.
        GameObject start = Obj("RunStart", null, -40, 0, 80), end = Obj("RunEnd", null, 40, 0, 80);
        RunningYelop leader = Runner("Yelop0", start, end, 4);
        RunningYelop follower = Runner("Yelop1", start, end, 4);
        // Only the leader is master, with the follower as its one slave.
        leader.master = true;
        leader.Slaves = new RunningYelop[] { follower };
    }

    static RunningYelop Runner(string name, GameObject start, GameObject end, float speed)
    {
        RunningYelop r = Add<RunningYelop>(Obj(name));
        r.StartPoint = start.transform;
        r.EndPoint = end.transform;
        r.Speed = speed;
        // Every runner starts with an empty Slaves array rather than null. Game then replaces the
        // leader's.
        r.Slaves = new RunningYelop[0];
        return r;
    }

    static void Worm(GameObject camera)
    {
        GameObject o = Obj("Worm");
        Worm worm = Add<Worm>(o);
        worm.WormGuiSkin = Skin();
        worm.DieSound = Clip("die");
        worm.guiLvlTexture = Tex("lvl");
        worm.guiBars1Texture = Tex("bars");
        worm.guiHpBarTexture = Tex("hp");
        worm.guiExpBarTexture = Tex("exp");
        worm.hitTexture = Tex("hit");
        worm.DeadScreenTexture = Tex("dead");
        worm.InterfaceBackground = Tex("interface");
        worm.TextShadow = Tex("shadow");
        // The explicit localScale overrides Obj's uniform scale, giving a 3 by 2 by 4 box 3 units
        // ahead. Its collider becomes colliderJaws.
        GameObject jaws = Obj("Jaws", o, 0, 0, 3);
        jaws.transform.localScale = new Vector3(3, 2, 4);
        worm.colliderJaws = Add<Collider>(jaws);
        // The mouth is a separate, smaller collider at z 1.5 with scale 2. BossLaser later aims at
        // this colliderEat.
        GameObject eat = Obj("Mouth", o, 0, 0, 1.5f, 2);
        worm.colliderEat = Add<Collider>(eat);
        worm.Jaws = Add<Animation>(Obj("JawsModel", o));
        GameObject body = Obj("Body", o);
        Add<Animation>(body);
        Add<AnimationSpeed>(body);
        GameObject shield = Obj("Shield", o);
        Add<Renderer>(shield);
        Add<godModeAnimator>(shield);
        // BigSmokingFire gets two emitters. Every other particle kind below gets three.
        worm.BigSmokingFire = Emitters(o, "BigSmokingFire", 2);
        worm.particleBlood = Emitters(o, "Blood", 3);
        worm.particleWater = Emitters(o, "Water", 3);
        worm.particleFire = Emitters(o, "Fire", 3);
        worm.particleWood = Emitters(o, "Wood", 3);
        worm.particleMetal = Emitters(o, "Metal", 3);
        worm.particleDust = Emitters(o, "Dust", 3);
        worm.particleStones = Emitters(o, "Stones", 3);
        worm.particleGhostBlack = Emitters(o, "GhostBlack", 3);
        worm.particleGhostWhite = Emitters(o, "GhostWhite", 3);
        worm.particleBloodBig = Emitters(o, "BloodBig", 3);
    }
}
