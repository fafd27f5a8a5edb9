using UnityEngine;

/// <summary>
/// Lets the player use the skills bought in the upgrade screen, one button a skill. Levels and
/// effect flags are static so Worm, Upgrade and the enemies read them without a reference.
/// </summary>
public class Skills : MonoBehaviour
{
	public static Skills Instance;

	public static int FireBallLvl;
	public static int UndergroundLvl; // adrenaline
	public static int JumpLvl; // strike
	public static int HealLvl; // underground
	public static int GodmodeLvl; // immortality

	public static bool SkillHeal; // underground: nothing eats, hits or shoots the worm
	public static bool SkillNitro; // strike: fixed speed and no damage
	public static bool SkillScream; // strike: ScreamReceiver objects are pulled into the path
	public static bool SkillGodMode; // immortality

	public static float SkillsNitrospeed = 40f;

	public GUISkin SkillsGuiSkin;

	public float FireBallLoadTime = 10f;
	public float AdrenalineTime = 5f;
	public float AdrenalineTimeScale = 0.5f;
	public float AdrenalineTurnFactor = 2f;
	public float HideTime = 5f;
	public float HideLoadTime = 30f;

	private static readonly string[] names = { "fireball", "adrenaline", "strike", "underground", "immortality" };
	private float[] loadTime = new float[5];
	private float[] loadTimer = new float[5];
	private Rect[] buttonRects = new Rect[5];

	private float strikeRange;
	private float healHp;
	private float godModeTime;

	private float adrenalineTimer;
	private float baseTurnSpeed;
	private float strikeDistance;
	private float hideTimer;
	private float godModeTimer;

	private void Awake()
	{
		Instance = this;
		SkillHeal = false;
		SkillNitro = false;
		SkillScream = false;
		SkillGodMode = false;
		// One column on the left, laid out for a 480 px high screen.
		float heightScale = Display.main.systemHeight / 480f;
		for (int i = 0; i < buttonRects.Length; i++)
		{
			buttonRects[i] = new Rect(10f * heightScale, (10f + 60f * i) * heightScale, 150f * heightScale, 50f * heightScale);
		}
	}

	/// <summary>
	/// Lengths and loading times follow the levels, with the numbers the upgrade descriptions give.
	/// </summary>
	public void Recalculate()
	{
		loadTime[0] = FireBallLoadTime;
		loadTime[1] = 25f - UndergroundLvl * 2.2f;
		loadTime[2] = 24f - JumpLvl * 1.5f;
		loadTime[3] = HideLoadTime;
		loadTime[4] = 90 - GodmodeLvl * 5;
		strikeRange = 30 + 5 * JumpLvl;
		healHp = 50 + HealLvl * 50;
		godModeTime = 4 + GodmodeLvl * 3;
	}

	private static int Level(int skill)
	{
		switch (skill)
		{
		case 0:
			return FireBallLvl;
		case 1:
			return UndergroundLvl;
		case 2:
			return JumpLvl;
		case 3:
			return HealLvl;
		default:
			return GodmodeLvl;
		}
	}

	private void Use(int skill)
	{
		loadTimer[skill] = loadTime[skill];
		switch (skill)
		{
		case 0:
			FireballEmiter.Fire();
			break;
		case 1:
			if (adrenalineTimer <= 0f)
			{
				baseTurnSpeed = Worm.Instance.maxTurnSpeed;
			}
			Worm.Instance.maxTurnSpeed = baseTurnSpeed * AdrenalineTurnFactor;
			Time.timeScale = AdrenalineTimeScale;
			// Counted in scaled time, as HourGlass does, so it lasts about AdrenalineTime seconds.
			adrenalineTimer = AdrenalineTime * AdrenalineTimeScale;
			break;
		case 2:
			SkillNitro = true;
			SkillScream = true;
			strikeDistance = strikeRange;
			break;
		case 3:
			StartHide();
			break;
		default:
			SkillGodMode = true;
			godModeTimer = godModeTime;
			break;
		}
	}

	private void StartHide()
	{
		SkillHeal = true;
		hideTimer = HideTime;
		Worm.Instance.RecalculateHp(healHp);
	}

	/// <summary>
	/// Hides the worm without a button, when the boss is dead and the credits run.
	/// </summary>
	public static void StartHideStatic()
	{
		Instance.StartHide();
	}

	private void Update()
	{
		for (int i = 0; i < loadTimer.Length; i++)
		{
			if (loadTimer[i] > 0f)
			{
				loadTimer[i] -= Time.deltaTime;
			}
		}
		if (adrenalineTimer > 0f)
		{
			adrenalineTimer -= Time.deltaTime;
			if (adrenalineTimer <= 0f)
			{
				Worm.Instance.maxTurnSpeed = baseTurnSpeed;
				// Only restore time if nothing else has changed the scale since this one set it.
				if (Time.timeScale == AdrenalineTimeScale)
				{
					Time.timeScale = 1f;
				}
			}
		}
		// The strike lasts a distance, not a time.
		if (SkillNitro)
		{
			strikeDistance -= Worm.deltaDistance;
			if (strikeDistance <= 0f)
			{
				SkillNitro = false;
				SkillScream = false;
			}
		}
		if (SkillHeal)
		{
			hideTimer -= Time.deltaTime;
			if (hideTimer <= 0f)
			{
				SkillHeal = false;
			}
		}
		if (SkillGodMode)
		{
			godModeTimer -= Time.deltaTime;
			if (godModeTimer <= 0f)
			{
				SkillGodMode = false;
			}
		}
	}

	private void OnGUI()
	{
		if (Upgrade.isOpened || Pause.isPaused || Worm.Instance.DeadFlag)
		{
			return;
		}
		GUI.skin = SkillsGuiSkin;
		int row = 0;
		for (int i = 0; i < names.Length; i++)
		{
			if (Level(i) <= 0)
			{
				continue;
			}
			if (loadTimer[i] > 0f)
			{
				// While loading the button shows the whole seconds left and does nothing.
				GUI.Button(buttonRects[row], ((int)loadTimer[i] + 1).ToString());
			}
			else if (GUI.Button(buttonRects[row], names[i]))
			{
				Use(i);
			}
			row++;
		}
	}
}
