/*
 * Runs the in-game upgrade screen, where the player spends stat points on defence and life and
 * skill points on five skills, plus a corner button that blinks while something can be bought.
 * Awake stores the instance in a static field and builds every rectangle from the screen size. The
 * static Open and Close methods freeze and restore game time and music, and Close re-checks what
 * can be bought through Available. OnGUI draws either the corner button or the full panel, and the
 * panel shows either the GuiButtons controls or a description page chosen by a "?" button. State
 * is shared through static fields here and on Worm, Skills and Pause; Close restores the time
 * scale that Open saved in Pause.timescale, so Open must come first.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. The static Open and Close methods reach audio, music and the click sound
	/// through it, so they need Awake to have run.
	/// </summary>
	public static Upgrade Instance;

	/// <summary>
	/// True while the full panel is shown. OnGUI uses it to choose between the corner button and
	/// the panel.
	/// </summary>
	public static bool isOpened;

	public GUISkin UpgradeGuiSkin2;

	public AudioClip clickSound;

	public AudioSource Music;

	public Texture Blinking;

	public Texture NotBlinking;

	/// <summary>
	/// Written only by Available. While it is true, OnGUI draws the corner button and glow and
	/// Update runs the blink timer; it starts false, so the button stays hidden until Available is
	/// called.
	/// </summary>
	private static bool available;

	/// <summary>
	/// Blink period in seconds. The timer counts down from this value and wraps, and OnGUI uses
	/// timer divided by period as the glow's alpha, so the glow fades from full to invisible once
	/// per second.
	/// </summary>
	private float availableBlinkTime = 1f;

	private float availableBlinkTimer;

	/// <summary>
	/// Filled by a "?" button in GuiButtons together with descriptionTitle, and drawn by OnGUI
	/// while description is true.
	/// </summary>
	private string descriptionText = string.Empty;

	private string descriptionTitle = string.Empty;

	private Rect AskRect;

	private Rect guiRectUpgrade;

	private Rect guiRectBlinking;

	private Rect rectUpgradeTitle;

	private Rect rectExit;

	private Rect rectStatTitle;

	private Rect rectStatBack;

	/// <summary>
	/// In the stat and skill rect names, the first digit matches the row and the second the column
	/// of the layout built in Awake, e.g. rectStat31 sits below rectStat11 at the same x.
	/// </summary>
	private Rect rectStat11;

	private Rect rectStat12;

	private Rect rectStat13;

	private Rect rectStat14;

	private Rect rectStat22;

	private Rect rectStat31;

	private Rect rectStat32;

	private Rect rectStat33;

	private Rect rectStat34;

	private Rect rectStat42;

	private Rect rectSkillTitle;

	private Rect rectSkillBack;

	private Rect rectSkill11;

	private Rect rectSkill21;

	private Rect rectSkill31;

	private Rect rectSkill41;

	private Rect rectSkill51;

	private Rect rectSkill12;

	private Rect rectSkill22;

	private Rect rectSkill32;

	private Rect rectSkill42;

	private Rect rectSkill52;

	private Rect rectSkill13;

	private Rect rectSkill23;

	private Rect rectSkill33;

	private Rect rectSkill43;

	private Rect rectSkill53;

	private Rect rectSkill14;

	private Rect rectSkill24;

	private Rect rectSkill34;

	private Rect rectSkill44;

	private Rect rectSkill54;

	private Rect rectSkill15;

	private Rect rectSkill25;

	private Rect rectSkill35;

	private Rect rectSkill45;

	private Rect rectSkill55;

	private Rect rectSkill16;

	private Rect rectSkill26;

	private Rect rectSkill36;

	private Rect rectSkill46;

	private Rect rectSkill56;

	public Texture icon1;

	public Texture icon2;

	public Texture icon3;

	public Texture icon4;

	public Texture icon5;

	public Texture icon1u;

	public Texture icon2u;

	public Texture icon3u;

	public Texture icon4u;

	public Texture icon5u;

	public Texture BGtex;

	public Texture BGtex2;

	public Texture BGtex3;

	/// <summary>
	/// Covers the whole screen. It is used for the backgrounds and for the invisible click-anywhere
	/// button on the description page.
	/// </summary>
	private Rect BGRect;

	private Rect DescRect1;

	private Rect DescRect2;

	/// <summary>
	/// True while a description page replaces the panel's buttons. Close clears only this flag when
	/// it is set, so the first close returns to the panel instead of leaving it.
	/// </summary>
	private static bool description;

	private void Awake()
	{
		Upgrade.Instance = this;
		// The factors compare the real screen with an 800x480 reference. For example, on 1600x960
		// both are 2 and the box font becomes 50.
		float heightScale = Display.main.systemHeight / 480f;
		float widthScale = Display.main.systemWidth / 800f;
		this.BGRect = new Rect(0f, 0f, Display.main.systemWidth, Display.main.systemHeight);
		// The fractions are positions on a 480-high screen: 0.15625 is 75 px and 0.29166666 is 140
		// px down, and 0.5416667 gives 260 px of height for the text box.
		this.DescRect1 = new Rect(0f, 0.15625f * this.BGRect.height, this.BGRect.width, 0.1f * this.BGRect.height);
		this.DescRect2 = new Rect(0f, 0.29166666f * this.BGRect.height, this.BGRect.width, 0.5416667f * this.BGRect.height);
		// All font sizes scale with screen height only. Buttons share the box size.
		this.UpgradeGuiSkin2.box.fontSize = (int)(25f * heightScale);
		this.UpgradeGuiSkin2.label.fontSize = (int)(15f * heightScale);
		this.UpgradeGuiSkin2.button.fontSize = this.UpgradeGuiSkin2.box.fontSize;
		// Most panel rects are built on a grid of these units. cellWidth is taken from the width
		// factor for x and width, and cellHeight from the height factor for y and height.
		float cellWidth = 10f * widthScale;
		float cellHeight = 10f * heightScale;
		// The corner button and its glow are scaled by the height factor alone and kept as far from
		// the right edge as at 800x480.
		this.guiRectUpgrade = new Rect(Display.main.systemWidth - 162f * heightScale, 406f * heightScale, 142f * heightScale, 54f * heightScale);
		// The glow is larger than the button and placed behind it. At 800x480 it spans x 480 to
		// 880 and y 330 to 510, past the right and bottom edges.
		this.guiRectBlinking = new Rect(Display.main.systemWidth - 320f * heightScale, 330f * heightScale, 400f * heightScale, 180f * heightScale);
		// The cell grid is 80 by 48 cells, since a cell is one tenth of the 800x480 reference.
		// This title spans cells 1 to 79 across.
		this.rectUpgradeTitle = new Rect(1f * cellWidth, 1f * cellHeight, 78f * cellWidth, 5f * cellHeight);
		this.rectExit = new Rect(73f * cellWidth, 2f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectStatTitle = new Rect(1f * cellWidth, 6f * cellHeight, 30f * cellWidth, 5f * cellHeight);
		this.rectStatBack = new Rect(1f * cellWidth, 11f * cellHeight, 30f * cellWidth, 36f * cellHeight);
		this.rectStat11 = new Rect(2f * cellWidth, 12f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectStat31 = new Rect(2f * cellWidth, 26f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectStat12 = new Rect(7f * cellWidth, 12f * cellHeight, 12f * cellWidth, 5f * cellHeight);
		this.rectStat22 = new Rect(2f * cellWidth, 19f * cellHeight, 27f * cellWidth, 5f * cellHeight);
		this.rectStat32 = new Rect(7f * cellWidth, 26f * cellHeight, 17f * cellWidth, 5f * cellHeight);
		this.rectStat42 = new Rect(2f * cellWidth, 33f * cellHeight, 27f * cellWidth, 5f * cellHeight);
		this.rectStat13 = new Rect(19f * cellWidth, 12f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectStat33 = new Rect(19f * cellWidth, 26f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectStat14 = new Rect(24f * cellWidth, 12f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectStat34 = new Rect(24f * cellWidth, 26f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkillTitle = new Rect(31f * cellWidth, 6f * cellHeight, 48f * cellWidth, 5f * cellHeight);
		this.rectSkillBack = new Rect(31f * cellWidth, 11f * cellHeight, 48f * cellWidth, 36f * cellHeight);
		// The five skill rows are 6.8 cells apart: 12.7, 19.5, 26.3, 33.1 and 39.9.
		this.rectSkill11 = new Rect(37f * cellWidth, 12.7f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill21 = new Rect(37f * cellWidth, 19.5f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill31 = new Rect(37f * cellWidth, 26.3f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill41 = new Rect(37f * cellWidth, 33.100002f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill51 = new Rect(37f * cellWidth, 39.9f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill12 = new Rect(42f * cellWidth, 12.7f * cellHeight, 19.6f * cellWidth, 5f * cellHeight);
		this.rectSkill22 = new Rect(42f * cellWidth, 19.5f * cellHeight, 19.6f * cellWidth, 5f * cellHeight);
		this.rectSkill32 = new Rect(42f * cellWidth, 26.3f * cellHeight, 19.6f * cellWidth, 5f * cellHeight);
		this.rectSkill42 = new Rect(42f * cellWidth, 33.100002f * cellHeight, 19.6f * cellWidth, 5f * cellHeight);
		this.rectSkill52 = new Rect(42f * cellWidth, 39.9f * cellHeight, 19.6f * cellWidth, 5f * cellHeight);
		// The skill icons are 6.4-cell squares starting 0.7 cells above their row, so each one is
		// centred on a 5-cell row.
		this.rectSkill13 = new Rect(61.6f * cellWidth, 12f * cellHeight, 6.4f * cellWidth, 6.4f * cellHeight);
		this.rectSkill23 = new Rect(61.6f * cellWidth, 18.8f * cellHeight, 6.4f * cellWidth, 6.4f * cellHeight);
		this.rectSkill33 = new Rect(61.6f * cellWidth, 25.6f * cellHeight, 6.4f * cellWidth, 6.4f * cellHeight);
		this.rectSkill43 = new Rect(61.6f * cellWidth, 32.4f * cellHeight, 6.4f * cellWidth, 6.4f * cellHeight);
		this.rectSkill53 = new Rect(61.6f * cellWidth, 39.2f * cellHeight, 6.4f * cellWidth, 6.4f * cellHeight);
		this.rectSkill14 = new Rect(68f * cellWidth, 12.7f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill24 = new Rect(68f * cellWidth, 19.5f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill34 = new Rect(68f * cellWidth, 26.3f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill44 = new Rect(68f * cellWidth, 33.100002f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill54 = new Rect(68f * cellWidth, 39.9f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill15 = new Rect(73f * cellWidth, 12.7f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill25 = new Rect(73f * cellWidth, 19.5f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill35 = new Rect(73f * cellWidth, 26.3f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill45 = new Rect(73f * cellWidth, 33.100002f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		this.rectSkill55 = new Rect(73f * cellWidth, 39.9f * cellHeight, 5f * cellWidth, 5f * cellHeight);
		// Each of these message rects spans cells 68 to 78, covering both the level box and the
		// "+" button of its row. GuiButtons draws either the message or that box and button, never
		// both.
		this.rectSkill16 = new Rect(68f * cellWidth, 12.7f * cellHeight, 10f * cellWidth, 5f * cellHeight);
		this.rectSkill26 = new Rect(68f * cellWidth, 19.5f * cellHeight, 10f * cellWidth, 5f * cellHeight);
		this.rectSkill36 = new Rect(68f * cellWidth, 26.3f * cellHeight, 10f * cellWidth, 5f * cellHeight);
		this.rectSkill46 = new Rect(68f * cellWidth, 33.100002f * cellHeight, 10f * cellWidth, 5f * cellHeight);
		this.rectSkill56 = new Rect(68f * cellWidth, 39.9f * cellHeight, 10f * cellWidth, 5f * cellHeight);
	}

	public static void Available()
	{
		// Availability turns false only when no skill can be bought and no stat point is left. A
		// skill is out of reach if the player's level is below its unlock level (10, 5, 0, 15,
		// 20), if it has reached 10, or if skill points do not exceed its current level, since the
		// next level costs level+1. For example, with player level 7, UndergroundLvl 2 and 3 skill
		// points, 3 > 2, so the result is true.
		if ((Worm.lvl < 10 || Skills.FireBallLvl >= 10 || Worm.Instance.skillPoints <= Skills.FireBallLvl) && ((Worm.lvl < 5 || Skills.UndergroundLvl >= 10 || Worm.Instance.skillPoints <= Skills.UndergroundLvl) && ((Worm.lvl < 0 || Skills.JumpLvl >= 10 || Worm.Instance.skillPoints <= Skills.JumpLvl) && ((Worm.lvl < 15 || Skills.HealLvl >= 10 || Worm.Instance.skillPoints <= Skills.HealLvl) && ((Worm.lvl < 20 || Skills.GodmodeLvl >= 10 || Worm.Instance.skillPoints <= Skills.GodmodeLvl) && Worm.Instance.statPoints <= 0)))))
		{
			Upgrade.available = false;
		}
		else
		{
			Upgrade.available = true;
		}
	}

	public static void Close()
	{
		// While a description page is open, a close request only returns to the panel.
		if (Upgrade.description)
		{
			Upgrade.description = false;
		}
		else
		{
			// Available is recomputed so the corner button reflects the points left after
			// spending.
			Upgrade.Available();
			Upgrade.isOpened = false;
			Upgrade.Instance.audio.PlayOneShot(Upgrade.Instance.clickSound);
			// Music resumes only if the "options.music" preference is 1, which is also the
			// default.
			if (PlayerPrefs.GetInt("options.music", 1) == 1)
			{
				Upgrade.Instance.Music.Play();
			}
			// Puts back the time scale that Open stored before it set the scale to zero.
			Time.timeScale = Pause.timescale;
			Worm.Instance.recalculateStatsUpgrade();
			Skills.Instance.Recalculate();
			Upgrade.nameText = "UPGRADE";
		}
	}

	private void GuiButtons()
	{
		// Each "?" button only sets the title, text and flag. OnGUI draws the page from the next
		// GUI pass onward.
		if (GUI.Button(this.rectStat11, "?"))
		{
			Upgrade.description = true;
			this.descriptionTitle = "Defence";
			// The displayed reduction is log10(level) × 45. For example, shellLvl 10 shows 45 and
			// level 11 shows 46 (1.0414 × 45 = 46.86, truncated), while shellLvl 1 shows 0.
			this.descriptionText = "You have " + (int)((Mathf.Log10(Worm.Instance.shellLvl) * 0.45) * 100) + " % less demage from distance attacks\n\nnext level: " + (int)((Mathf.Log10(Worm.Instance.shellLvl + 1) * 0.45) * 100) + " % less";
		}
		if (GUI.Button(this.rectStat31, "?"))
		{
			Upgrade.description = true;
			this.descriptionTitle = "Life";
			this.descriptionText = "Increase your maximum hp by 20\n\ncurrent hp: " + Worm.Instance.maxHP + "\n\n and get " + ((int)(100f * Worm.Instance.stomach)).ToString() + "% hp for meat you eat";
		}
		if (GUI.Button(this.rectSkill11, "?"))
		{
			Upgrade.description = true;
			this.descriptionTitle = "Fireball";
			this.descriptionText = "Shoots fireball that destroys every enemy, \n with next lvl you increase number of fireballs.";
		}
		if (GUI.Button(this.rectSkill21, "?"))
		{
			Upgrade.description = true;
			this.descriptionTitle = "Adrenaline";
			// Loading time drops 2.2 s per level. For example, level 3 gives 25 − 6.6 = 18.4 s.
			this.descriptionText = "Slows down time and allows you to turn faster \n with every lvl loading time is faster\n\n loading time: " + (25f - Skills.UndergroundLvl * 2.2f).ToString() + " sec";
		}
		if (GUI.Button(this.rectSkill31, "?"))
		{
			Upgrade.description = true;
			this.descriptionTitle = "Strike";
			this.descriptionText = "Strike big enemies without any hp loss \n with every lvl you increase range\n by +5 meters \n\n range: " + (30 + 5 * Skills.JumpLvl).ToString() + "\n loading time:" + (24f - Skills.JumpLvl * 1.5f).ToString();
		}
		if (GUI.Button(this.rectSkill41, "?"))
		{
			Upgrade.description = true;
			this.descriptionTitle = "Underground";
			this.descriptionText = "Hide underground for 5sec \n and regenerate " + (50 + Skills.HealLvl * 50).ToString() + " hp \n with next lvl +50hp more";
		}
		if (GUI.Button(this.rectSkill51, "?"))
		{
			Upgrade.description = true;
			this.descriptionTitle = "Immortality";
			// At level 2, immortality lasts 4 + 6 = 10 s and loads in 90 − 10 = 80 s.
			this.descriptionText = "+3sec duration for every lvl\nand -5sec to loading time \n\nImmortality time: " + (4 + Skills.GodmodeLvl * 3).ToString() + "sec \n loading time: " + (90 - Skills.GodmodeLvl * 5).ToString() + " sec";
		}
		// Every skill row follows the same chain: first the unlock level, then the cap of 10, then
		// the cost of current level + 1 points. The ">" test means exact points are enough; at
		// level 3 the cost is 4, and with 4 points, 4 > 3 shows the "+" button.
		if (Worm.lvl < 10)
		{
			GUI.Label(this.rectSkill16, "lvl 10 needed");
		}
		else if (Skills.FireBallLvl >= 10)
		{
			GUI.Label(this.rectSkill16, "maximum\nlevel");
		}
		else if (Worm.Instance.skillPoints > Skills.FireBallLvl)
		{
			GUI.Box(this.rectSkill14, (Skills.FireBallLvl + 1).ToString());
			if (GUI.Button(this.rectSkill15, "+"))
			{
				// Points are deducted before the level rises because the cost is read from the
				// current level. Swapping these two lines would charge one point too many.
				Worm.Instance.skillPoints -= Skills.FireBallLvl + 1;
				base.audio.PlayOneShot(this.clickSound);
				Skills.FireBallLvl++;
				// Saves before Recalculate so the stored stats already include the new level.
				Worm.Instance.saveStats();
				Skills.Instance.Recalculate();
			}
		}
		else
		{
			GUI.Label(this.rectSkill16, "required " + (Skills.FireBallLvl + 1) + "\nskill point");
		}
		if (Worm.lvl < 5)
		{
			GUI.Label(this.rectSkill26, "lvl 5 needed");
		}
		else if (Skills.UndergroundLvl >= 10)
		{
			GUI.Label(this.rectSkill26, "maximum\nlevel");
		}
		else if (Worm.Instance.skillPoints > Skills.UndergroundLvl)
		{
			GUI.Box(this.rectSkill24, (Skills.UndergroundLvl + 1).ToString());
			if (GUI.Button(this.rectSkill25, "+"))
			{
				Worm.Instance.skillPoints -= Skills.UndergroundLvl + 1;
				base.audio.PlayOneShot(this.clickSound);
				Skills.UndergroundLvl++;
				Worm.Instance.saveStats();
				Skills.Instance.Recalculate();
			}
		}
		else
		{
			GUI.Label(this.rectSkill26, "required " + (Skills.UndergroundLvl + 1) + "\nskill point");
		}
		if (Worm.lvl < 0)
		{
			GUI.Label(this.rectSkill36, "lvl 0 needed");
		}
		else if (Skills.JumpLvl >= 10)
		{
			GUI.Label(this.rectSkill36, "maximum\nlevel");
		}
		else if (Worm.Instance.skillPoints > Skills.JumpLvl)
		{
			GUI.Box(this.rectSkill34, (Skills.JumpLvl + 1).ToString());
			if (GUI.Button(this.rectSkill35, "+"))
			{
				Worm.Instance.skillPoints -= Skills.JumpLvl + 1;
				base.audio.PlayOneShot(this.clickSound);
				Skills.JumpLvl++;
				Worm.Instance.saveStats();
				Skills.Instance.Recalculate();
			}
		}
		else
		{
			GUI.Label(this.rectSkill36, "required " + (Skills.JumpLvl + 1) + "\nskill point");
		}
		if (Worm.lvl < 15)
		{
			GUI.Label(this.rectSkill46, "lvl 15 needed");
		}
		else if (Skills.HealLvl >= 10)
		{
			GUI.Label(this.rectSkill46, "maximum\nlevel");
		}
		else if (Worm.Instance.skillPoints > Skills.HealLvl)
		{
			GUI.Box(this.rectSkill44, (Skills.HealLvl + 1).ToString());
			if (GUI.Button(this.rectSkill45, "+"))
			{
				Worm.Instance.skillPoints -= Skills.HealLvl + 1;
				base.audio.PlayOneShot(this.clickSound);
				Skills.HealLvl++;
				Worm.Instance.saveStats();
				Skills.Instance.Recalculate();
			}
		}
		else
		{
			GUI.Label(this.rectSkill46, "required " + (Skills.HealLvl + 1) + "\nskill point");
		}
		if (Worm.lvl < 20)
		{
			GUI.Label(this.rectSkill56, "lvl 20 needed");
		}
		else if (Skills.GodmodeLvl >= 10)
		{
			GUI.Label(this.rectSkill56, "maximum\nlevel");
		}
		else if (Worm.Instance.skillPoints > Skills.GodmodeLvl)
		{
			GUI.Box(this.rectSkill54, (Skills.GodmodeLvl + 1).ToString());
			if (GUI.Button(this.rectSkill55, "+"))
			{
				Worm.Instance.skillPoints -= Skills.GodmodeLvl + 1;
				base.audio.PlayOneShot(this.clickSound);
				Skills.GodmodeLvl++;
				Worm.Instance.saveStats();
				Skills.Instance.Recalculate();
			}
		}
		else
		{
			GUI.Label(this.rectSkill56, "required " + (Skills.GodmodeLvl + 1) + "\nskill point");
		}
		// Stat upgrades cost one point each, and the shown code sets no cap on shellLvl or
		// massLvl.
		if (Worm.Instance.statPoints > 0)
		{
			if (GUI.Button(this.rectStat14, "+"))
			{
				Worm.Instance.statPoints--;
				base.audio.PlayOneShot(this.clickSound);
				Worm.Instance.shellLvl++;
				Worm.Instance.saveStats();
				// Recalculating right away keeps the defence and hp boxes drawn by OnGUI in step
				// with the new level.
				Worm.Instance.recalculateStatsUpgrade();
			}
			if (GUI.Button(this.rectStat34, "+"))
			{
				Worm.Instance.statPoints--;
				base.audio.PlayOneShot(this.clickSound);
				Worm.Instance.massLvl++;
				Worm.Instance.saveStats();
				Worm.Instance.recalculateStatsUpgrade();
			}
		}
	}

	public static void Open()
	{
		Upgrade.Instance.audio.PlayOneShot(Upgrade.Instance.clickSound);
		Upgrade.isOpened = true;
		Upgrade.Instance.Music.Pause();
		// Saves the current scale into Pause.timescale so Close can put it back, then stops game
		// time.
		Pause.timescale = Time.timeScale;
		Time.timeScale = 0f;
		Upgrade.nameText = "ACCEPT";
	}

	private void OnGUI()
	{
		if (!Upgrade.isOpened)
		{
			// The corner button is hidden while the pause screen is active.
			if (Pause.isPaused)
			{
				return;
			}
			GUI.skin = this.UpgradeGuiSkin2;
			if (Upgrade.available)
			{
				GUI.DrawTexture(this.guiRectUpgrade, this.NotBlinking);
				GUI.Box(this.guiRectUpgrade, Upgrade.nameText);
				// The alpha stays set for the rest of this GUI pass, so it also applies to the
				// button drawn after the glow.
				GUI.color = new Color(1f, 1f, 1f, this.availableBlinkTimer / this.availableBlinkTime);
				GUI.DrawTexture(this.guiRectBlinking, this.Blinking);
				if (GUI.Button(this.guiRectUpgrade, Upgrade.nameText) && !Upgrade.isOpened)
				{
					Upgrade.Open();
				}
			}
		}
		else
		{
			GUI.skin = this.UpgradeGuiSkin2;
			GUI.DrawTexture(this.BGRect, this.BGtex);
			GUI.Box(this.rectUpgradeTitle, "WORM UPGRADE   Lvl " + Worm.lvl.ToString());
			GUI.Box(this.rectStatTitle, "stat points : " + Worm.Instance.statPoints);
			GUI.Box(this.rectStat12, "defence");
			GUI.Box(this.rectStat22, ((int)(100f - Worm.Instance.shell * 100f)).ToString() + "% defence");
			GUI.Box(this.rectStat32, "life");
			GUI.Box(this.rectStat42, Worm.Instance.maxHP.ToString() + " hp; eat " + ((int)(100f * Worm.Instance.stomach)).ToString() + "%");
			GUI.Box(this.rectStat13, Worm.Instance.shellLvl.ToString());
			GUI.Box(this.rectStat33, Worm.Instance.massLvl.ToString());
			GUI.Box(this.rectSkillTitle, "skill points : " + Worm.Instance.skillPoints);
			GUI.DrawTexture(this.rectSkill13, this.icon1);
			GUI.Box(this.rectSkill12, "fireball");
			GUI.DrawTexture(this.rectSkill23, this.icon2);
			GUI.Box(this.rectSkill22, "adrenaline");
			GUI.DrawTexture(this.rectSkill33, this.icon3);
			GUI.Box(this.rectSkill32, "strike");
			GUI.DrawTexture(this.rectSkill43, this.icon4);
			GUI.Box(this.rectSkill42, "underground");
			GUI.DrawTexture(this.rectSkill53, this.icon5);
			GUI.Box(this.rectSkill52, "immortality");
			// Without a description page, the exit button closes the whole panel and GuiButtons
			// draws the spend and "?" controls.
			if (!Upgrade.description)
			{
				if (GUI.Button(this.rectExit, "X"))
				{
					Upgrade.Close();
				}
				this.GuiButtons();
				return;
			}
			// The description page is drawn over the panel's labels, and its exit button only
			// clears the description flag.
			GUI.DrawTexture(this.BGRect, this.BGtex3);
			GUI.Box(this.DescRect1, this.descriptionTitle);
			GUI.Box(this.DescRect2, this.descriptionText);
			if (GUI.Button(this.rectExit, "X"))
			{
				Upgrade.description = false;
			}
			// A fully transparent colour makes the full-screen button invisible, so a click
			// anywhere on the page returns to the panel.
			GUI.color = Color.clear;
			if (GUI.Button(this.BGRect, string.Empty))
			{
				Upgrade.description = false;
				return;
			}
		}
	}

	private static string nameText = "UPGRADE";

	/// <summary>
	/// The timer counts scaled time, so the blink stops whenever the time scale is zero, as it is
	/// while the panel is open.
	/// </summary>
	private void Update()
	{
		if (Upgrade.available)
		{
			this.availableBlinkTimer -= Time.deltaTime;
			if (this.availableBlinkTimer < 0f)
			{
				this.availableBlinkTimer = this.availableBlinkTime;
			}
		}
	}
}
