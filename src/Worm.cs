/*
 * Drives the player's worm: it loads and saves per-map progress in PlayerPrefs, turns experience
 * into levels through a per-map threshold table, tracks health and death, sets forward speed each
 * frame, and draws the HUD and death screen with immediate-mode GUI. Awake fills the threshold
 * table and sets the static Instance before loadStats runs. The static Eat and hit methods that
 * take an enemy reach the worm only through that Instance. Each tests the enemy's position; on
 * contact it changes health through RecalculateHp, passes experience to ExperienceManager and
 * switches on the next emitter of one or more particle pools. Update turns those emitters off
 * again on the following frame and runs the jaw open/close timer that these methods arm through
 * shared static flags.
 */
using UnityEngine;

public class Worm : MonoBehaviour
{

	/// <summary>
	/// Current progress toward maxExp; set back to 0 on each level-up and on death.
	/// </summary>
	private float exp; //opyt
	/// <summary>
	/// Prefix of every PlayerPrefs key in loadStats and saveStats, so each map keeps separate
	/// progress; Awake only builds an experience table for "desert" or "cemetery".
	/// </summary>
	public static string MapName = "desert";
	public static int lvl = 1; //uroven
	/// <summary>
	/// Matches the experience tables, which have 31 entries (indices 0 to 30), so maxXpT[lvl] stays
	/// in range for every level from 1 to 30.
	/// </summary>
	private static int lvlMax = 30;
	public int statPoints; //ochki statov
	public int skillPoints; //ochki skillov
	/// <summary>
	/// Overwritten from maxXpT[lvl] in recalculateStats and RecalculateExp; the initial 100 applies
	/// only until loadStats runs.
	/// </summary>
	private float maxExp = 100f; //maksimum opyta
	public static float maxSpeed = 20f; //maksimalanya skorost
	private float minSpeed = 7f; //minimalnaya skorost
	private float acceleration = 2f; //uskorenie
	/// <summary>
	/// Static and also written by SlowDown, hit and hitStone; RegulateSpeed pulls it back into the
	/// minSpeed..maxSpeed range every frame.
	/// </summary>
	public static float currentSpeed; //tekustaya skorost
	public static float currentTurnSpeed; //tekuschaya skorost povorota
	public float maxTurnSpeed = 10f; //maksimalnaya skorost povorota
	/// <summary>
	/// Replaced by mass (200 + 20 * massLvl) in recalculateStats, so the initial 100 does not
	/// survive Awake.
	/// </summary>
	public float maxHP = 100f; //maksimum zdorovya
	/// <summary>
	/// RecalculateHp treats health below this and at or under zero as death; with minHP at 10, only
	/// the zero test decides.
	/// </summary>
	private float minHP = 10f; //minimum zdorovya
	private float currentHp = 100f; //tekuschee zdorovye
	/// <summary>
	/// Damage multiplier: enemy damage is multiplied by it before being subtracted, so lower values
	/// mean less damage taken.
	/// </summary>
	public float shell; // stat bronya
	public int shellLvl = 1; // uroven' stata bronevaya plastina
	/// <summary>
	/// Healing multiplier applied to the hp of eaten enemies.
	/// </summary>
	public float stomach; // stat zheludochno-kishechnyj trakt
	public int massLvl = 1; // uroven' stata massa
	public float mass; // stat massa
	/// <summary>
	/// Indexed by the current level to get the experience needed for the next one; index 0 is never
	/// read because lvl starts at 1.
	/// </summary>
	private float[] maxXpT; // massiv optimuma opyta
	public AudioClip DieSound; //zvuk smerti
	private bool vivrationsValue = true; //vibraciya
	/// <summary>
	/// Distance travelled in the current frame, recomputed at the end of RegulateSpeed.
	/// </summary>
	public static float deltaDistance; //real'noe rasstoyanie
	public Collider colliderJaws; //kollayder chelyustej
	public Collider colliderEat; //zona prichineniya uscherba
	public Animation Jaws; //chelyusti
	/// <summary>
	/// Seconds the jaws stay open; reset to 0.5 by each Eat/hit method that reaches its position
	/// test, and counted down in Update.
	/// </summary>
	private static float JawsTimer; //tajmer chelyustej
	/// <summary>
	/// Set when the jaws should (re)play the open animation; Update clears it after playing it
	/// once.
	/// </summary>
	private static bool JawsFlag; //flag chelyustej
	/// <summary>
	/// True from the moment an Eat/hit method arms the jaws until Update plays the close animation.
	/// </summary>
	private static bool JawsIsOpenedFlag; //otkryty chelyusti
	/// <summary>
	/// Static handle used by every static Eat/hit method; those methods need Awake to have run
	/// first.
	/// </summary>
	public static Worm Instance; //instans dlya obshchego dostupa
	public ParticleEmitter[] BigSmokingFire; //chastici plameni
	public ParticleEmitter[] particleBlood; //chasticy krovi
	/// <summary>
	/// Each particle pool is used round-robin: the iterator picks the emitter to fire and then
	/// advances modulo the array length.
	/// </summary>
	private int particleBloodIterator = 0; //iterator chastic krovi
	public ParticleEmitter[] particleWater; //chasticy vody
	private int particleWaterIterator = 0; //iterator chastic vody
	public ParticleEmitter[] particleFire; //chasticy ognya
	private int particleFireIterator = 0; //iterator chastic ognya
	public ParticleEmitter[] particleWood; //chasticy dereva
	private int particleWoodIterator = 0; //iterator chastic dereva
	public ParticleEmitter[] particleMetal; //chasticy metalla
	private int particleMetalIterator = 0; //iterator chastic metalla
	public ParticleEmitter[] particleDust; //chasticy pyli
	private int particleDustIterator = 0; //iterator chastic pyli
	public ParticleEmitter[] particleStones; //chasticy kamnej
	private int particleStonesIterator = 0; //iterator chastic kamnej
	public ParticleEmitter[] particleGhostBlack; //chasticy chyornogo prizraka
	private int particleghostBlackIterator = 0; //iterator chyornogo prizraka
	public ParticleEmitter[] particleGhostWhite; //chasticy belogo prizraka
	private int particleghostWhiteIterator = 0; //iterator belogo prizraka
	public ParticleEmitter[] particleBloodBig; //chasticy bol'shoj krovi
	private int particleBloodBigIterator = 0; //iterator bol'shoj krovi
	public static Camera MainCamera; //kamera
	public GUISkin WormGuiSkin;
	public Texture guiLvlTexture;
	public Texture guiBars1Texture;
	public Texture guiHpBarTexture;
	public Texture guiExpBarTexture;
	private Rect guiRectLvl;
	private Rect guiRectLvlBox;
	private Rect guiRectBarBack;
	public Rect guiRectHpBar;
	public Rect guiRectExpBar;
	/// <summary>
	/// Scale from a 480-pixel-high reference layout to the real screen height; all HUD rectangles
	/// and font sizes are multiplied by it.
	/// </summary>
	private float guiMultiplay;
	private bool hitFlag;
	public Texture hitTexture;
	private Rect hitFrame;
	/// <summary>
	/// Remaining time of the red hit flash; RecalculateHp sets it to 0.5 on damage and Update
	/// counts it down.
	/// </summary>
	private float hitTimer = -1f;
	private Color hitColor = Color.white;
	public bool DeadFlag; //flag smerti
	private Rect DeadScreenRect; //prostokol'nik ekrana smerti
	public Texture DeadScreenTexture; //tekstura ekrana smerti
	private Rect ResetButtonRect; //prostokol'nik knopki sbrosa
	private string ResetButtonText; //tekst dlya knopki sbrosa
	private Rect MenuButtonRect; //prostokol'nik knopki menyu
	private string MenuButtonText; //tekst dlya knopki menyu
	private Rect LoadLevelRect; //prostokol'nik eshchyo ne zagruzhen
	private string LoadLevelText; //tekst, chto uroven' eshchyo ne zagruzhen
	private string LevelToLoadText; //tekst zagruzki urovnya
	private bool LargeCheats; // chity bol'shie
	public Texture InterfaceBackground; // fon INTERFEJSA
	public Texture TextShadow; // shadow
	private Rect InterfaceCutRect; // obrezka interfejsa
	private Rect Bar1CutRect; // obrezka pervoj polosy
	private Rect Bar2CutRect; // obrezka vtoroj polosy
	private Rect MaskCutRect; // obrezka maski
	private Rect InterfaceRect; // prostokol'nik interfejsa
	private Rect Bar1Rect; // prostokol'nik pervoj polosy
	private Rect Bar2Rect; // prostokol'nik vtoroj polosy
	private Rect Mask1Rect; // prostokol'nik pervoj maski
	private Rect Mask2Rect; // prostokol'nik vtoroj maski
	private Rect LvlTextRect; // prostokol'nik teksta urovnya
	private string LvlText = string.Empty; // tekst urovnya
	private string LifeText = string.Empty; // tekst zhizni
	private string ExpText = string.Empty; // tekst opyta
	private bool statdebug = true; // chity

	private void Awake ()
	{ // Awake - probuzhdenie
		RandomNumber.Init ();
		// The hit flash covers the whole rendered screen.
		hitFrame = new Rect (0f, 0f, Display.main.renderingWidth, Display.main.renderingHeight);
		// Example: on a 960-pixel-high display guiMultiplay is 2, so the button font below becomes
		// 68.
		guiMultiplay = Display.main.systemHeight / 480f;
		// Lays out the death screen rectangles once; they depend only on the rendering size.
		DeadAwake ();
		WormGuiSkin.button.fontSize = (int)(34 * guiMultiplay);
		WormGuiSkin.box.fontSize = (int)(34 * guiMultiplay);
		WormGuiSkin.label.fontSize = (int)(22 * guiMultiplay);
		// Picks the per-map experience table; it must be filled before loadStats, because
		// recalculateStats reads maxXpT[lvl].
		if (MapName == "desert") {
			//zdes' yavlyaetsya massiv optimuma opyta
			maxXpT = new float[] {
				0, 			//0
				2000,		//1
				4000,		//2
				7000,		//3
				8000,		//4
				9000,		//5
				14000,		//6
				20000,		//7
				22000,		//8
				23000,		//9
				25000,		//10
				30000,		//11
				30000,		//12
				45000,		//13
				45000,		//14
				10000,		//15
				15000,		//16
				20000,		//17
				30000,		//18
				35000,		//19
				40000,		//20
				30000,		//21
				30000,		//22
				30000,		//23
				45000,		//24
				45000,		//25
				45000,		//26
				30000,		//27
				30000,		//28
				30000,		//29
				9999999f	//max
			};
		} else {
			// Only "desert" and "cemetery" assign a table here.
			if (MapName == "cemetery") {
				maxXpT = new float[] {
					0, 			//0
					1000,		//1
					2000,		//2
					7000,		//3
					12000,		//4
					13000,		//5
					10000,		//6
					10000,		//7
					10000,		//8
					20000,		//9
					20000,		//10
					25000,		//11
					17000,		//12
					17000,		//13
					17000,		//14
					20000,		//15
					20000,		//16
					20000,		//17
					25000,		//18
					25000,		//19
					25000,		//20
					30000,		//21
					30000,		//22
					30000,		//23
					35000,		//24
					40000,		//25
					45000,		//26
					30000,		//27
					30000,		//28
					30000,		//29
					9999999f	//max
				};
			}
		}
		// Cached so other code can reach the camera through the static field.
		MainCamera = GameObject.Find ("Main Camera").camera;
		// Instance is assigned before loadStats, so the static methods of this class can be called
		// from then on.
		Instance = this;
		loadStats ();
		// Called after the saved stat and skill points are loaded.
		Upgrade.Available ();
	}

	private void loadStats ()
	{ // metod zagruzki statov (sooruzheniya)
		// Vibration defaults to on (1) when the option was never stored.
		vivrationsValue = PlayerPrefs.GetInt ("options.vibrations", 1) == 1;
		// Keys are the map name plus a suffix, e.g. "desertstats.exp". For exp and the point
		// counters, the current field value is the fallback when no key exists.
		exp = PlayerPrefs.GetFloat (MapName + "stats.exp", exp);
		lvl = PlayerPrefs.GetInt (MapName + "stats.lvl", 1);
		statPoints = PlayerPrefs.GetInt (MapName + "stats.statpoints", statPoints);
		skillPoints = PlayerPrefs.GetInt (MapName + "stats.skillpoints", skillPoints);
		shellLvl = PlayerPrefs.GetInt (MapName + "stats.shell", 1);
		massLvl = PlayerPrefs.GetInt (MapName + "stats.mass", 1);
		Skills.FireBallLvl = PlayerPrefs.GetInt (MapName + "skill.FireBall", 0);
		Skills.UndergroundLvl = PlayerPrefs.GetInt (MapName + "skill.Underground", 0);
		Skills.JumpLvl = PlayerPrefs.GetInt (MapName + "skill.Jump", 0);
		Skills.HealLvl = PlayerPrefs.GetInt (MapName + "skill.Heal", 0);
		Skills.GodmodeLvl = PlayerPrefs.GetInt (MapName + "skill.Godmode", 0);
		// Derived stats and maxExp depend on the loaded levels, so they are recomputed only after
		// every value above has been read; this also refills health.
		recalculateStats ();
		Skills.Instance.Recalculate ();
		EnemyPattern.Load ();
		EnemyPattern.LevelUp ();
	}

	/// <summary>
	/// Same formulas as recalculateStats but leaves currentHp and maxExp alone, so improving a stat
	/// does not heal the worm.
	/// </summary>
	public void recalculateStatsUpgrade ()
	{ // vosstanovlenie statov posle ulushcheniya
		// Armour falls with the logarithm of its level: shellLvl 1 gives 1.0, 10 gives 0.55, 100
		// gives 0.1.
		shell = 1f - (Mathf.Log10 (shellLvl) * 0.45f);
		// massLvl 1 gives 1.0 and massLvl 10 gives 2.0, doubling healing.
		stomach = 1f + Mathf.Log10 (massLvl);
		// massLvl 1 gives mass 220, which then becomes maxHP.
		mass = 200 + 20 * massLvl;
		maxHP = mass;
	}

	public void recalculateStats ()
	{ // vosstanovlenie statov
		shell = 1f - (Mathf.Log10 (shellLvl) * 0.45f);
		stomach = 1f + Mathf.Log10 (massLvl);
		mass = 200 + 20 * massLvl;
		maxHP = mass;
		// Unlike recalculateStatsUpgrade, this restores full health, so loading and levelling up
		// both heal the worm.
		currentHp = maxHP;
		minHP = 10;
		maxExp = maxXpT [lvl];
	}

	/// <summary>
	/// Only changes values in memory; Update's K handler calls saveStats right after to store them.
	/// </summary>
	private void ResetStats ()
	{ // sbros statov
		exp = 0f;
		lvl = 1;
		statPoints = 0;
		skillPoints = 0;
		shellLvl = 1;
		massLvl = 1;
		Skills.FireBallLvl = 0;
		Skills.UndergroundLvl = 0;
		Skills.JumpLvl = 0;
		Skills.HealLvl = 0;
		Skills.GodmodeLvl = 0;
		recalculateStats ();
		Skills.Instance.Recalculate ();
	}

	/// <summary>
	/// Writes the same keys loadStats reads, except the vibration option, which is not written
	/// here.
	/// </summary>
	public void saveStats ()
	{ // metod sohraneniya statov
		PlayerPrefs.SetFloat (MapName + "stats.exp", exp);
		PlayerPrefs.SetInt (MapName + "stats.lvl", lvl);
		PlayerPrefs.SetInt (MapName + "stats.statpoints", statPoints);
		PlayerPrefs.SetInt (MapName + "stats.skillpoints", skillPoints);
		PlayerPrefs.SetInt (MapName + "stats.shell", shellLvl);
		PlayerPrefs.SetInt (MapName + "stats.mass", massLvl);
		PlayerPrefs.SetInt (MapName + "skill.FireBall", Skills.FireBallLvl);
		PlayerPrefs.SetInt (MapName + "skill.Underground", Skills.UndergroundLvl);
		PlayerPrefs.SetInt (MapName + "skill.Jump", Skills.JumpLvl);
		PlayerPrefs.SetInt (MapName + "skill.Heal", Skills.HealLvl);
		PlayerPrefs.SetInt (MapName + "skill.Godmode", Skills.GodmodeLvl);
	}

	private void Update ()
	{ // Update
		// Rebuilds the HUD text and bar widths from the current exp and health each frame.
		GuiRecalculate ();
		GuiRecalculateOnce ();
		// Adds 100000 experience; RecalculateExp raises the level at most once per call, so each
		// key press gives one level, while the level is below 30.
		if (Input.GetKeyUp (KeyCode.L) && lvl < lvlMax) { // ZHmite "L" dlya povysheniya urovnya
			RecalculateExp (100000f);
		}
		if (Input.GetKeyUp (KeyCode.K)) { // ZHmite "K", chtoby sbrosit' staty
			ResetStats ();
			saveStats ();
		}
		// Emitters fired by the Eat/hit methods are switched off here on the next frame, so each
		// contact gives a short burst. Indices 0 to 2 are written directly, so each pool needs at
		// least three emitters (two for BigSmokingFire).
		BigSmokingFire [0].emit = false;
		BigSmokingFire [1].emit = false;
		particleBlood [0].emit = false;
		particleBlood [1].emit = false;
		particleBlood [2].emit = false;
		particleBloodBig [0].emit = false;
		particleBloodBig [1].emit = false;
		particleBloodBig [2].emit = false;
		particleDust [0].emit = false;
		particleDust [1].emit = false;
		particleDust [2].emit = false;
		particleFire [0].emit = false;
		particleFire [1].emit = false;
		particleFire [2].emit = false;
		particleMetal [0].emit = false;
		particleMetal [1].emit = false;
		particleMetal [2].emit = false;
		particleWood [0].emit = false;
		particleWood [1].emit = false;
		particleWood [2].emit = false;
		particleWater [0].emit = false;
		particleWater [1].emit = false;
		particleWater [2].emit = false;
		particleStones [0].emit = false;
		particleStones [1].emit = false;
		particleStones [2].emit = false;
		particleGhostBlack [0].emit = false;
		particleGhostBlack [1].emit = false;
		particleGhostBlack [2].emit = false;
		particleGhostWhite [0].emit = false;
		particleGhostWhite [1].emit = false;
		particleGhostWhite [2].emit = false;
		// Jaw state machine: the first frame after arming plays "open"; later frames count the
		// timer down and play "close" once it goes below zero. Re-arming while open resets the
		// timer to 0.5 and replays "open".
		if (JawsIsOpenedFlag) { // ESLI cheljusti otkryty
			if (JawsFlag && JawsTimer > 0f) {
				Jaws.Play ("open");
				JawsFlag = false;
			} else {
				JawsTimer -= Time.deltaTime;
				if (JawsTimer < 0f) {
					Jaws.Play ("close");
					JawsTimer = 0f;
					JawsFlag = false;
					JawsIsOpenedFlag = false;
				}
			}
		}
		// Tilts the worm from the gyro roll: 10 degrees of yaw and -30 degrees of bank per unit of
		// roll.
		transform.rotation = Quaternion.Euler (0f, 10f * Gyro.Roll, -30f * Gyro.Roll);
		RegulateSpeed ();
		// Flash stays fully opaque for its first 0.2 seconds and then fades over the last 0.3; at
		// hitTimer 0.15 its alpha is 0.5.
		if (hitFlag && hitTimer > 0f) { // ESLI est' popadanie
			hitTimer -= Time.deltaTime;
			if (hitTimer <= 0.3f) {
				hitColor = new Color (1f, 1f, 1f, hitTimer / 0.3f);
				if (hitTimer <= 0f) {
					hitFlag = false;
					hitColor = Color.white;
				}
			}
		}
	}

	/// <summary>
	/// Adds experience and levels up once the threshold is reached; any excess over maxExp is
	/// dropped, because exp restarts at 0.
	/// </summary>
	public void RecalculateExp (float addExp)
	{ // vosstanovlenie opyta
		exp += addExp;
		// At level 30 the check fails, so experience keeps adding without a level-up.
		if (exp >= maxExp && lvl < lvlMax) {
			exp = 0;
			lvl++;
			LevelUp.Up ();
			statPoints++;
			skillPoints++;
			Upgrade.Available ();
			// recalculateStats below reads the same table entry again and also refills health.
			maxExp = maxXpT [lvl];
			recalculateStats ();
			Skills.Instance.Recalculate ();
			// Progress is written to PlayerPrefs right after each level-up.
			saveStats ();
		}
	}

	/// <summary>
	/// Positive amounts heal, negative amounts damage; damage is ignored while the GodMode or Nitro
	/// skill is active, but healing is applied.
	/// </summary>
	public void RecalculateHp (float addHp)
	{ // vosstanovlenie zdorov'ya
		if ((!Skills.SkillGodMode && !Skills.SkillNitro) || addHp > 0f) {
			currentHp += addHp;
			if (addHp < 0f) {
				// Only damage larger than 40 vibrates the device, and only when the vibration
				// option is on.
				if (addHp < -40f && vivrationsValue) {
					Handheld.Vibrate ();
				}
				hitTimer = 0.5f;
				hitFlag = true;
			}
			// Healing is clamped to maxHP; with the else, a call that had to clamp cannot also
			// kill.
			if (currentHp > maxHP) {
				currentHp = maxHP;
			} else if (currentHp < minHP && currentHp <= 0f && !DeadFlag) { // ESLI zdorov'e ne bol'she 0
				currentHp = 0;
				// Death loses the experience toward the next level but keeps the level itself;
				// only exp is written to PlayerPrefs here.
				exp = 0;
				PlayerPrefs.SetFloat (MapName + "stats.exp", exp);
				DeadFlag = true;
				// Pausing game time stops time-scaled movement; OnGUI sets timeScale back to 1
				// when a death-screen button is pressed.
				Time.timeScale = 0f;
				Camera.main.audio.Stop ();
				AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID");
				EtiquetteManager.PlaySound (DieSound);
			}
		}
	}

	/// <summary>
	/// Rectangles are fractions of the rendering size, e.g. at 800 pixels wide the reset button
	/// starts at x = 169 and is 200 wide.
	/// </summary>
	private void DeadAwake ()
	{ // metod probuzhdeniya mertvogo
		float width = Display.main.renderingWidth;
		float height = Display.main.renderingHeight;
		DeadScreenRect = new Rect (0f, 0f, width, height);
		ResetButtonRect = new Rect (0.21125f * width, 0.44791666f * height, 0.25f * width, 0.41666666f * height);
		// Both button captions are empty and OnGUI gives them a clear background, so the buttons
		// are invisible click areas over the death screen texture.
		ResetButtonText = string.Empty;
		MenuButtonRect = new Rect (0.55f * width, 0.44791666f * height, 0.25f * width, 0.41666666f * height);
		MenuButtonText = string.Empty;
		LoadLevelRect = new Rect (0.5f * width, 0.8333333f * height, 0.5f * width, 0.16666667f * height);
		LoadLevelText = "Loading...";
		LevelToLoadText = string.Empty;
	}

	private void OnGUI ()
	{ // pol'zovatel'skij interfejs (GUI)
		if (DeadFlag) { // metod mertvogo
			GUI.DrawTexture (DeadScreenRect, DeadScreenTexture);
			// An empty LevelToLoadText means no button has been pressed yet.
			if (LevelToLoadText == string.Empty) {
				GUI.backgroundColor = Color.clear;
				if (GUI.Button (ResetButtonRect, ResetButtonText)) {
					Time.timeScale = 1f;
					// Reset reloads the scene that is currently running; Menu loads the "Menu"
					// scene.
					LevelToLoadText = Application.loadedLevelName;
				}
				if (GUI.Button (MenuButtonRect, MenuButtonText)) {
					Time.timeScale = 1f;
					LevelToLoadText = "Menu";
				}
			} else {
				// On the GUI pass after a button press, the loading box is drawn and the scene
				// load starts.
				GUI.skin = WormGuiSkin;
				GUI.Box (LoadLevelRect, LoadLevelText);
				Time.timeScale = 1f;
				Application.LoadLevel (LevelToLoadText);
			}
		} else {
			// The HUD is hidden while the upgrade screen is open.
			if (!Upgrade.isOpened) {
				GUI.skin = WormGuiSkin;
				GUI.DrawTextureWithTexCoords (InterfaceRect, InterfaceBackground, InterfaceCutRect);
				GUI.DrawTextureWithTexCoords (Bar1Rect, InterfaceBackground, Bar1CutRect);
				GUI.DrawTextureWithTexCoords (Bar2Rect, InterfaceBackground, Bar2CutRect);
				GUI.DrawTexture (Mask1Rect, TextShadow);
				GUI.DrawTexture (Mask2Rect, TextShadow);
				GUI.Box (LvlTextRect, LvlText);
				GUI.Label (Mask1Rect, ExpText);
				GUI.Label (Mask2Rect, LifeText);
				if (hitFlag) {
					// Tints the flash with hitColor, whose alpha Update fades toward 0.
					GUI.color = hitColor;
					GUI.DrawTexture (hitFrame, hitTexture);
				}
			}
		}
	}

	/// <summary>
	/// Values depend only on guiMultiplay, so they are the same on every call even though Update
	/// calls this each frame.
	/// </summary>
	private void GuiRecalculateOnce ()
	{ // vosstanovlenie GUI odnokratnogo znachenya  (Once/odnokratnyj)
		// Texture coordinates in a 512-pixel-wide atlas: the frame takes the first 479 pixels.
		// Both bars come from a 16-pixel strip at x = 488, the exp bar from the top half and the
		// health bar from the bottom half.
		InterfaceCutRect = new Rect (0f, 0f, 479f / 512f, 1f);
		Bar1CutRect = new Rect (488f / 512f, 0f, 16f / 512f, 0.5f);
		Bar2CutRect = new Rect (488f / 512f, 0.5f, 16f / 512f, 0.5f);
		MaskCutRect = new Rect (396f / 512f, 0f, 84f / 512f, 0.5f);
		// Screen rectangles are given in the 480-high reference layout and scaled by guiMultiplay.
		InterfaceRect = new Rect (20f * guiMultiplay, 406f * guiMultiplay, 479f * guiMultiplay, 64f * guiMultiplay);
		Mask1Rect = new Rect (84f * guiMultiplay, 438f * guiMultiplay, 171f * guiMultiplay, 32f * guiMultiplay);
		Mask2Rect = new Rect (84f * guiMultiplay, 406f * guiMultiplay, 210f * guiMultiplay, 32f * guiMultiplay);
		LvlTextRect = new Rect (20f * guiMultiplay, 406f * guiMultiplay, 64f * guiMultiplay, 64f * guiMultiplay);
	}

	private void GuiRecalculate ()
	{ // vosstanovlenie GUI znachenij
		LvlText = lvl.ToString ();
		// Values are truncated to whole numbers for display.
		ExpText = ((int)exp).ToString () + " / " + ((int)maxExp).ToString ();
		LifeText = ((int)currentHp).ToString () + " / " + ((int)maxHP).ToString ();
		// Bar width is proportional to the filled fraction; for example, exp 500 of maxExp 2000
		// gives 171 * 0.25 = 42.75 reference pixels.
		Bar1Rect = new Rect (84f * guiMultiplay, 438f * guiMultiplay, 171f * guiMultiplay * exp / maxExp, 32f * guiMultiplay);
		Bar2Rect = new Rect (84f * guiMultiplay, 406f * guiMultiplay, 210f * guiMultiplay * currentHp / maxHP, 32f * guiMultiplay);
	}

	private void RegulateSpeed ()
	{ // regulirovanie skorosti
		// During Nitro the speed is fixed at the skill's value and the turn speed is not updated.
		if (Skills.SkillNitro) {
			currentSpeed = Skills.SkillsNitrospeed;
		} else {
			if (currentSpeed <= maxSpeed) {
				// Speeds below the minimum (e.g. after SlowDown or a collision) jump straight back
				// up to 7.
				if (currentSpeed < minSpeed) {
					currentSpeed = minSpeed;
				} else {
					// Accelerates 2 units per second; at speed 10 with a 0.5-second frame the
					// result is 11, capped at maxSpeed.
					currentSpeed += Time.deltaTime * acceleration;
					if (currentSpeed > maxSpeed) {
						currentSpeed = maxSpeed;
					}
				}
			} else {
				// A speed above the cap (e.g. right after Nitro ends) drops to maxSpeed at once.
				currentSpeed = maxSpeed;
			}
			// Negated roll times maxTurnSpeed; a roll of 0.5 gives a turn speed of -5.
			currentTurnSpeed = -Gyro.Roll * maxTurnSpeed;
		}
		// Example: at speed 20 and a 0.02-second frame the worm covers 0.4 units.
		deltaDistance = currentSpeed * Time.deltaTime;
	}

	/// <summary>
	/// Generic collision with an Enemy; returns true only when the enemy's collider overlaps the
	/// eat collider.
	/// </summary>
	public static bool hit (Enemy enemy)
	{ // popadanie
		// Box test on the enemy's world position: z between -0.5 and 7 and x between -4 and 4.
		// This same box is reused by most methods below.
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			// The jaws open as soon as the enemy is in the box, even if no contact follows.
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				// Health changes by hp minus frontDamage, unscaled by shell: frontDamage 30 and hp
				// 10 give -20.
				Instance.RecalculateHp (-enemy.frontDamage + enemy.hp);
				ExperienceManager.Add (enemy.exp);
				// Can push the speed below minSpeed; RegulateSpeed raises it back to 7 on the next
				// frame.
				Worm.currentSpeed -= enemy.slowDown;
				if (enemy.particleBlood) {
					Instance.particleBlood [Instance.particleBloodIterator].emit = true;
					Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				}
				if (enemy.particleWater) {
					Instance.particleWater [Instance.particleWaterIterator].emit = true;
					Instance.particleWaterIterator = (Instance.particleWaterIterator + 1) % Instance.particleWater.Length;
				}
				if (enemy.particleStones) {
					Instance.particleStones [Instance.particleStonesIterator].emit = true;
					Instance.particleStonesIterator = (Instance.particleStonesIterator + 1) % Instance.particleStones.Length;
				}
				if (enemy.particleFire) {
					Instance.particleFire [Instance.particleFireIterator].emit = true;
					Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
				}
				if (enemy.particleDust) {
					Instance.particleDust [Instance.particleDustIterator].emit = true;
					Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				}
				if (enemy.particleWood) {
					Instance.particleWood [Instance.particleWoodIterator].emit = true;
					Instance.particleWoodIterator = (Instance.particleWoodIterator + 1) % Instance.particleWood.Length;
				}
				if (enemy.particleMetal) {
					Instance.particleMetal [Instance.particleMetalIterator].emit = true;
					Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rhinoceros contact: raw dmg taken (not scaled by shell), experience given and a big blood
	/// burst; the jaws are not armed.
	/// </summary>
	public static bool EatRhinoceros (enemyRhinoceros enemy)
	{ // ispol'zuetsya dlya nosoroga
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				Instance.RecalculateHp (-enemy.dmg);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBloodBig [Instance.particleBloodBigIterator].emit = true;
				Instance.particleBloodBigIterator = (Instance.particleBloodBigIterator + 1) % Instance.particleBloodBig.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same as EatRhinoceros but shows metal particles instead of blood.
	/// </summary>
	public static bool EatRhinocerosT (enemyRhinocerosT enemy)
	{ // Ispol'zuetsya dlya RhinocerosT i TER-OPASneGO NOSOROGA
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				Instance.RecalculateHp (-enemy.dmg);
				ExperienceManager.Add (enemy.exp);
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// No position test: the lava damage is applied whenever this is called, through FireDmg, so it
	/// is shell-scaled and skipped during Nitro.
	/// </summary>
	public static void EatLava (LavaHole enemy)
	{
		FireDmg (enemy.dmg);
		Instance.particleFire [Instance.particleFireIterator].emit = true;
		Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
	}

	/// <summary>
	/// Collected when the hourglass is within its own radius of the world origin; gives only
	/// experience.
	/// </summary>
	public static bool EatHourGlass (HourGlass enemy)
	{
		if (enemy.transform.position.magnitude < enemy.radius) {
			ExperienceManager.Add (enemy.exp);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Eating is skipped entirely while Skills.SkillHeal is active.
	/// </summary>
	public static bool EatLiche (enemyLich enemy)
	{ // Ispol'zuetsya dlya licha
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			// Contact is a distance from the world origin rather than a collider test; under 2.5
			// units the lich is eaten.
			if (enemy.transform.position.magnitude < 2.5f) {
				// Heals by the enemy's hp times stomach: hp 20 with stomach 2 heals 40; the
				// floating label shows the truncated value.
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same flow as EatLiche with a 2-unit contact distance.
	/// </summary>
	public static bool EatAbdul (EnemyAbdul enemy)
	{ // Ispol'zuetsya dlya Abdul
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 2f) {
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A good ghost heals (hp times stomach) and a bad one hurts (dmg times shell); both give
	/// experience.
	/// </summary>
	public static bool EatGhost (enemyGhost enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 2f) {
				if (enemy.good) {
					float addHp = enemy.hp * Instance.stomach;
					EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
					Instance.RecalculateHp (addHp);
					Instance.particleGhostWhite [Instance.particleghostWhiteIterator].emit = true;
					Instance.particleghostWhiteIterator = (Instance.particleghostWhiteIterator + 1) % Instance.particleGhostWhite.Length;
				} else {
					// Example: dmg 50 with shell 0.55 costs 27.5 health, shown as 27.
					float addDmg = enemy.dmg * Instance.shell;
					EtiquetteManager.AddDamage ((int)addDmg, enemy.transform.position);
					Instance.RecalculateHp (-addDmg);
					Instance.particleGhostBlack [Instance.particleghostBlackIterator].emit = true;
					Instance.particleghostBlackIterator = (Instance.particleghostBlackIterator + 1) % Instance.particleGhostBlack.Length;
				}
				ExperienceManager.Add (enemy.exp);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Uses a wider box than the others (z from -1 to 10, x from -7 to 7). It plays the death sound
	/// once when the gnome comes within 5 units and deals damage within 1.2 units; no experience is
	/// given.
	/// </summary>
	public static bool EatEvilGnome (enemyEvilGnome enemy, AudioClip DeathSound)
	{
		if (enemy.transform.position.z < 10f && enemy.transform.position.z > -1f && enemy.transform.position.x < 7f && enemy.transform.position.x > -7f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			// soundReady on the enemy keeps the sound from replaying on later frames.
			if (enemy.soundReady && enemy.transform.position.magnitude < 5f) {
				EtiquetteManager.PlaySound (DeathSound);
				enemy.soundReady = false;
			}
			if (enemy.transform.position.magnitude < 1.2f) {
				float addDmg = enemy.dmg * Instance.shell;
				EtiquetteManager.AddDamage (addDmg, enemy.transform.position);
				Instance.RecalculateHp (-addDmg);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				Instance.particleFire [Instance.particleFireIterator].emit = true;
				Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Damage within 1 unit, scaled by shell, with experience and blood plus fire bursts.
	/// </summary>
	public static bool EatAbdulT (enemyAbdulT enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 1f) {
				float addDmg = enemy.dmg * Instance.shell;
				EtiquetteManager.AddDamage (addDmg, enemy.transform.position);
				Instance.RecalculateHp (-addDmg);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				Instance.particleFire [Instance.particleFireIterator].emit = true;
				Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Collider-based contact that heals by hp times stomach and gives experience.
	/// </summary>
	public static bool eatMedic (enemyH2Medic enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				Instance.particleDust [Instance.particleDustIterator].emit = true;
				Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// No jaw animation and no health change; within 3.5 units of the origin it gives experience
	/// and dust and wood bursts.
	/// </summary>
	public static bool eatCaravan (EnemyCaravan enemy)
	{
		if (enemy.transform.position.magnitude < 3.5) {
			ExperienceManager.Add (enemy.exp);
			Instance.particleDust [Instance.particleDustIterator].emit = true;
			Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
			Instance.particleWood [Instance.particleWoodIterator].emit = true;
			Instance.particleWoodIterator = (Instance.particleWoodIterator + 1) % Instance.particleWood.Length;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Collider contact that gives only experience and particles.
	/// </summary>
	public static bool eatH2 (EnemyH2 enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				ExperienceManager.Add (enemy.exp);
				Instance.particleDust [Instance.particleDustIterator].emit = true;
				Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same as eatH2: experience and particles, no health change.
	/// </summary>
	public static bool eatMineTruck (EnemyMineTruck enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				ExperienceManager.Add (enemy.exp);
				Instance.particleDust [Instance.particleDustIterator].emit = true;
				Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same flow as EatLiche with a 2-unit contact distance.
	/// </summary>
	public static bool EatBazooka (enemyBazooka enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 2f) {
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same flow as EatLiche with a 2-unit contact distance.
	/// </summary>
	public static bool EatBowS (enemyBow enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 2f) {
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same flow as EatLiche with a 2-unit contact distance.
	/// </summary>
	public static bool EatGhoul (EnemyGhoul enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 2f) {
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same flow as EatLiche with a 2-unit contact distance.
	/// </summary>
	public static bool EatGhoulMoving (EnemyGhoulMoving enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 2f) {
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only the upper z bound is tested before the collider check; contact shows particles but
	/// changes neither health nor experience.
	/// </summary>
	public static bool EatTank (enemyTank enemy)
	{
		if (enemy.transform.position.z < 7f) {
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				Instance.particleDust [Instance.particleDustIterator].emit = true;
				Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Speed 0 lasts only until the next RegulateSpeed, which raises it to minSpeed unless Nitro is
	/// active.
	/// </summary>
	public static void SlowDown ()
	{ // Metod zamedleniya, то есть метод на физической реакции. Отвечает за изменения скорости
		currentSpeed = 0;
	}

	/// <summary>
	/// Values outside 7..20 are pulled back into range by RegulateSpeed on the next frame.
	/// </summary>
	public static void SlowDown (float lowSpeed)
	{ // Metod zamedleniya, to est' metod na fizicheskoj reakcii. Otvechaet za izmeneniya skorosti
		currentSpeed = lowSpeed;
	}

	/// <summary>
	/// Same flow as EatLiche with a 2-unit contact distance.
	/// </summary>
	public static bool EatAk47 (enemyAk47 enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f && !Skills.SkillHeal) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (enemy.transform.position.magnitude < 2f) {
				float addHp = enemy.hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Collider contact costs frontDamage times shell and gives experience.
	/// </summary>
	public static bool EatH2Minigun (EnemyH2Minigun enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				float addDmg = enemy.frontDamage * Instance.shell;
				EtiquetteManager.AddDamage (addDmg, enemy.transform.position);
				Instance.RecalculateHp (-addDmg);
				ExperienceManager.Add (enemy.exp);
				Instance.particleDust [Instance.particleDustIterator].emit = true;
				Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Collider contact that gives only experience and particles.
	/// </summary>
	public static bool EatSwat (EnemySwat enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				ExperienceManager.Add (enemy.exp);
				Instance.particleDust [Instance.particleDustIterator].emit = true;
				Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Heals by Hp times stomach, plus experience, blood and metal bursts.
	/// </summary>
	public static bool EatBiker (EnemyBiker enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 4f && enemy.transform.position.x > -4f) {
			JawsTimer = 0.5f;
			JawsFlag = true;
			JawsIsOpenedFlag = true;
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				float addHp = enemy.Hp * Instance.stomach;
				EtiquetteManager.AddHp ((int)addHp, enemy.transform.position);
				Instance.RecalculateHp (addHp);
				ExperienceManager.Add (enemy.exp);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				Instance.particleMetal [Instance.particleMetalIterator].emit = true;
				Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Damage from shots and lava: scaled by shell and shown truncated, e.g. 25 * 0.55 = 13.75
	/// shown as 13; nothing is applied during Nitro.
	/// </summary>
	public static void FireDmg (float shotDmg)
	{
		if (!Skills.SkillNitro) {
			float addDmg = Instance.shell * shotDmg;
			EtiquetteManager.AddDamage ((int)addDmg);
			Instance.RecalculateHp (-addDmg);
		}
	}

	/// <summary>
	/// Needs the stone inside a wider x range (-10 to 10) and overlapping both the jaws collider
	/// and the eat collider. Damage is unscaled and the speed drops by slowDown; no experience is
	/// given and the jaws are not armed.
	/// </summary>
	public static bool hitStone (EnemyStone enemy)
	{
		if (enemy.transform.position.z < 7f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 10f && enemy.transform.position.x > -10f && Instance.colliderJaws.bounds.Intersects (enemy.collider.bounds)) {
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				Instance.RecalculateHp (-enemy.Damage);
				Worm.currentSpeed -= enemy.slowDown;
				if (enemy.particleBlood) {
					Instance.particleBlood [Instance.particleBloodIterator].emit = true;
					Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				}
				if (enemy.particleWater) {
					Instance.particleWater [Instance.particleWaterIterator].emit = true;
					Instance.particleWaterIterator = (Instance.particleWaterIterator + 1) % Instance.particleWater.Length;
				}
				if (enemy.particleStones) {
					Instance.particleStones [Instance.particleStonesIterator].emit = true;
					Instance.particleStonesIterator = (Instance.particleStonesIterator + 1) % Instance.particleStones.Length;
				}
				if (enemy.particleFire) {
					Instance.particleFire [Instance.particleFireIterator].emit = true;
					Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
				}
				if (enemy.particleDust) {
					Instance.particleDust [Instance.particleDustIterator].emit = true;
					Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				}
				if (enemy.particleWood) {
					Instance.particleWood [Instance.particleWoodIterator].emit = true;
					Instance.particleWoodIterator = (Instance.particleWoodIterator + 1) % Instance.particleWood.Length;
				}
				if (enemy.particleMetal) {
					Instance.particleMetal [Instance.particleMetalIterator].emit = true;
					Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Mine damage within 1.2 units, scaled by shell and skipped while SkillHeal is active; no
	/// experience is given.
	/// </summary>
	public static bool EatMine (EnemyMine enemy)
	{
		if (enemy.transform.position.z < 10f && enemy.transform.position.z > -1f && enemy.transform.position.x < 7f && enemy.transform.position.x > -7f && !Skills.SkillHeal) {
			if (enemy.transform.position.magnitude < 1.2f) {
				float addDmg = enemy.dmg * Instance.shell;
				EtiquetteManager.AddDamage (addDmg, enemy.transform.position);
				Instance.RecalculateHp (-addDmg);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				Instance.particleFire [Instance.particleFireIterator].emit = true;
				Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same as EatMine with a 3.3-unit blast distance.
	/// </summary>
	public static bool EatMineField (EnemyMineField enemy)
	{
		if (enemy.transform.position.z < 10f && enemy.transform.position.z > -1f && enemy.transform.position.x < 7f && enemy.transform.position.x > -7f && !Skills.SkillHeal) {
			if (enemy.transform.position.magnitude < 3.3f) {
				float addDmg = enemy.dmg * Instance.shell;
				EtiquetteManager.AddDamage (addDmg, enemy.transform.position);
				Instance.RecalculateHp (-addDmg);
				Instance.particleBlood [Instance.particleBloodIterator].emit = true;
				Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				Instance.particleFire [Instance.particleFireIterator].emit = true;
				Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Decorations use a smaller box (z from -0.5 to 2, x from -2 to 2) and only show particles on
	/// contact.
	/// </summary>
	public static bool hitDecorations (EnemyDecoration enemy)
	{
		if (enemy.transform.position.z < 2f && enemy.transform.position.z > -0.5f && enemy.transform.position.x < 2f && enemy.transform.position.x > -2f) {
			if (Instance.colliderEat.bounds.Intersects (enemy.collider.bounds)) {
				if (enemy.particleBlood) {
					Instance.particleBlood [Instance.particleBloodIterator].emit = true;
					Instance.particleBloodIterator = (Instance.particleBloodIterator + 1) % Instance.particleBlood.Length;
				}
				if (enemy.particleWater) {
					Instance.particleWater [Instance.particleWaterIterator].emit = true;
					Instance.particleWaterIterator = (Instance.particleWaterIterator + 1) % Instance.particleWater.Length;
				}
				if (enemy.particleStones) {
					Instance.particleStones [Instance.particleStonesIterator].emit = true;
					Instance.particleStonesIterator = (Instance.particleStonesIterator + 1) % Instance.particleStones.Length;
				}
				if (enemy.particleFire) {
					Instance.particleFire [Instance.particleFireIterator].emit = true;
					Instance.particleFireIterator = (Instance.particleFireIterator + 1) % Instance.particleFire.Length;
				}
				if (enemy.particleDust) {
					Instance.particleDust [Instance.particleDustIterator].emit = true;
					Instance.particleDustIterator = (Instance.particleDustIterator + 1) % Instance.particleDust.Length;
				}
				if (enemy.particleWood) {
					Instance.particleWood [Instance.particleWoodIterator].emit = true;
					Instance.particleWoodIterator = (Instance.particleWoodIterator + 1) % Instance.particleWood.Length;
				}
				if (enemy.particleMetal) {
					Instance.particleMetal [Instance.particleMetalIterator].emit = true;
					Instance.particleMetalIterator = (Instance.particleMetalIterator + 1) % Instance.particleMetal.Length;
				}
				return true;
			}
		}
		return false;
	}
}
