/*
 * Map selection screen: three map tiles, each with a level label, a play button and a reset
 * button, plus a confirmation dialog for resets. Levels and the second map's unlock come from
 * PlayerPrefs keys built from the map prefix. Starting a map first shows the tutorial if it has
 * never been finished, and Update loads the scene once the tutorial object is gone. Back and
 * Escape step out one layer at a time through GetOut: tutorial, then reset dialog, then this
 * screen.
 */
using UnityEngine;

public class PlayMenu : MenuPosition
{
    string ResetMenuTextQuestion1 = "do you want to reset map ";
    string ResetMenuTextQuestion2 = "\nyou will lose all your progress";
    string ResetMenuTextYes = "yes, reset";
    string ResetMenuTextNo = "no";

    string resetText = string.Empty;
    string loadText = string.Empty;

    Rect ResetMenuRectQuestion;
    Rect ResetMenuRectYes;
    Rect ResetMenuRectNo;

    public Texture Map1Texture;
    public Texture Map2Texture;
    public Texture Map3Texture;
    public Texture MapLocked;
    Rect Map1Rect;
    Rect Map2Rect;
    Rect Map3Rect;

    Rect PlayRect1;
    Rect PlayRect2;
    Rect PlayRect3;

    Rect RstRect1;
    Rect RstRect2;
    Rect RstRect3;

    Rect BackRect;

    int map1lvl;
    int map2lvl;
    int map3lvl;

    Rect map1lvlRect;
    Rect map2lvlRect;
    Rect map3lvlRect;

    bool Map2Unlock = false;

    bool getInFlag = false;
    bool resetFlag = false;
    bool loadFlag = false;

    GameObject helpObject = null;

    /// <summary>
    /// Returns false for the two inner layers, so MainMenu's Escape handler leaves the stack alone.
    /// Only closing the screen itself pops it and returns true.
    /// </summary>
    public override bool GetOut()
    {
        if (helpObject == null)
        {
            if (resetFlag)
            {
                resetFlag = false;
                return false;
            }
            guiOn = false;
            MainMenu.MenuPositions.RemoveAt(MainMenu.MenuPositions.Count - 1);
            if (MainMenu.MenuPositions.Count >= 1)
            {
                MainMenu.MenuPositions[MainMenu.MenuPositions.Count - 1].guiOn = true;
            }
            return true;
        }
        else
        {
            Destroy(helpObject);
            return false;
        }
    }

    void Awake()
    {
        map1lvl = PlayerPrefs.GetInt("desertstats.lvl", 1);
        map2lvl = PlayerPrefs.GetInt("cemeterystats.lvl", 1);
        map3lvl = PlayerPrefs.GetInt("mission3stats.lvl", 1);
        Map2Unlock = PlayerPrefs.GetInt("cemeterylock", 0) == 1;

        // The second map stays locked and shows MapLocked until the first map reaches level 10.
        // Once unlocked, the flag is saved, so resets do not lock it again.
        if (map1lvl < 10 && !Map2Unlock)
        {
            Map2Texture = MapLocked;
        }
		else
		{
			if (Map2Unlock == false)
			{
                // When the unlock first happens, the flag is saved and the screen is asked to open
                // itself. The GetIn call waits for Update, by which time every Awake has run,
                // including the one in MainMenu that creates the stack list.
                Map2Unlock = true;
                PlayerPrefs.SetInt("cemeterylock", 1);
                getInFlag = true;
			}
		}

        gameObject.AddComponent(typeof(AudioSource));

        float DispW = Display.main.renderingWidth;
        float DispH = Display.main.renderingHeight;
        // Widths are fractions of the screen width and vertical offsets are fractions of the
        // screen height: gaps are 10% and square tiles 20% of the width, placed at 0.1W, 0.4W and
        // 0.7W. At 1920x1080 the tiles start at x 192, 768 and 1344, are 384 square, and have
        // their top at y 259.2.
        float cell1 = 0.1f;
        float cell2 = 0.24f;
        float cell3 = 0.2f;
        float cell4 = 0.1f;
        float button = 0.035f;
        float lvlR = 0.1f;
        float lvlReplusY = 0.035f;

        ResetMenuRectQuestion = new Rect(1f * cell1 * DispW, 1f * cell2 * DispH, DispW - 2f * cell1 * DispW, 0.12f * DispW);
        // Margins of -0.35 and 0.35 of the height put the two confirm buttons left and right of
        // centre, e.g. at x 294 and 1050 on 1920x1080.
        ResetMenuRectYes = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, -0.35f, 4f);
        ResetMenuRectNo = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0.35f, 4f);

        // Level labels sit inside each tile's bottom edge: 0.035W in from its left and one button
        // height (0.035W) above its bottom.
        map1lvlRect = new Rect(1f * cell1 * DispW + 0f * cell3 * DispW + lvlReplusY*DispW, 1f * cell2 * DispH + (cell3 - button) * DispW, lvlR * DispW, button * DispW);
        map2lvlRect = new Rect(2f * cell1 * DispW + 1f * cell3 * DispW + lvlReplusY*DispW, 1f * cell2 * DispH + (cell3 - button) * DispW, lvlR * DispW, button * DispW);
        map3lvlRect = new Rect(3f * cell1 * DispW + 2f * cell3 * DispW + lvlReplusY*DispW, 1f * cell2 * DispH + (cell3 - button) * DispW, lvlR * DispW, button * DispW);
        
        Map1Rect = new Rect(1f * cell1 * DispW + 0f * cell3 * DispW, 1f * cell2 * DispH, cell3 * DispW, cell3 * DispW);
        Map2Rect = new Rect(2f * cell1 * DispW + 1f * cell3 * DispW, 1f * cell2 * DispH, cell3 * DispW, cell3 * DispW);
        Map3Rect = new Rect(3f * cell1 * DispW + 2f * cell3 * DispW, 1f * cell2 * DispH, cell3 * DispW, cell3 * DispW);
        
        // Play buttons go directly under each tile and reset buttons under those, each 10% of the
        // screen height tall.
        PlayRect1 = new Rect(1f * cell1 * DispW + 0f * cell3 * DispW, 1f * cell2 * DispH + (cell3) * DispW, cell3 * DispW, cell4 * DispH);
        PlayRect2 = new Rect(2f * cell1 * DispW + 1f * cell3 * DispW, 1f * cell2 * DispH + (cell3) * DispW, cell3 * DispW, cell4 * DispH);
        PlayRect3 = new Rect(3f * cell1 * DispW + 2f * cell3 * DispW, 1f * cell2 * DispH + (cell3) * DispW, cell3 * DispW, cell4 * DispH);
        
        RstRect1 = new Rect(1f * cell1 * DispW + 0f * cell3 * DispW, 1f * cell2 * DispH + (cell3) * DispW + cell4 * DispH, cell3 * DispW, cell4 * DispH);
        RstRect2 = new Rect(2f * cell1 * DispW + 1f * cell3 * DispW, 1f * cell2 * DispH + (cell3) * DispW + cell4 * DispH, cell3 * DispW, cell4 * DispH);
        RstRect3 = new Rect(3f * cell1 * DispW + 2f * cell3 * DispW, 1f * cell2 * DispH + (cell3) * DispW + cell4 * DispH, cell3 * DispW, cell4 * DispH);

        BackRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.right, 0.05f, 7f);

    }

    void LoadMap(string mapName)
    {
        // The tutorial is shown only until it has been completed once; the load itself waits in
        // Update.
        if (!TutekScreens.Used)
        {
            helpObject = new GameObject("HelpObject");
            helpObject.AddComponent(typeof(TutekScreens));
        }
        loadText = mapName;
        loadFlag = true;
    }

    void Update()
    {
        if (getInFlag)
        {
            getInFlag = false;
            GetIn();
        }
        // This check runs every frame until the tutorial object is destroyed, then loads the scene
        // named after the map, so scenes must be named desert and cemetery.
        if (loadFlag && helpObject==null)
        {
            Worm.MapName = loadText;
            Application.LoadLevel(loadText);
        }
    }

    void OnGUI()
    {
        if (guiOn && helpObject==null)
        {
            if (!resetFlag)
            {
                GUI.DrawTexture(Map1Rect, Map1Texture);
                GUI.DrawTexture(Map2Rect, Map2Texture);
                GUI.DrawTexture(Map3Rect, Map3Texture);

                // A clear colour makes the tile buttons invisible, so each whole tile is
                // clickable; the colour is restored before the visible controls are drawn.
                GUI.color = Color.clear;
                if (GUI.Button(Map1Rect, string.Empty))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    LoadMap("desert");
                } 
                // Short-circuit evaluation skips creating the second map's buttons while it is
                // locked.
                if (Map2Unlock && GUI.Button(Map2Rect, string.Empty))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    LoadMap("cemetery");
                } 
                if (GUI.Button(Map3Rect, string.Empty))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                }
                GUI.color = Color.white;
                GUI.skin = MainMenu.GuiSkin;

                GUI.Label(map1lvlRect, map1lvl.ToString());
                if (Map2Unlock)
                {
                    GUI.Label(map2lvlRect, map2lvl.ToString());
                }
                GUI.Label(map3lvlRect, map3lvl.ToString());

                if (GUI.Button(PlayRect1, "play"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    LoadMap("desert");
                } 
                if (Map2Unlock && GUI.Button(PlayRect2, "play"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    LoadMap("cemetery");
                }
                if (GUI.Button(PlayRect3, "locked"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                }

                if (GUI.Button(RstRect1, "reset"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    resetText = "desert";
                    resetFlag = true;
                }
                if (Map2Unlock && GUI.Button(RstRect2, "reset"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    resetText = "cemetery";
                    resetFlag = true;
                }
                if (GUI.Button(RstRect3, "reset"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    resetText = "mission3";
                    resetFlag = true;
                }

                if (GUI.Button(BackRect, "Back"))
                {
                    GetOut();
                    audio.PlayOneShot(MainMenu.GuiClick);
                }

            }
            else
            {
                GUI.skin = MainMenu.GuiSkin;

                GUI.Box(ResetMenuRectQuestion, ResetMenuTextQuestion1 + resetText + ResetMenuTextQuestion2);
                // Both answers call GetOut, which sees resetFlag set, clears it and returns false,
                // bringing back the map tiles without leaving the screen.
                if (GUI.Button(ResetMenuRectYes, ResetMenuTextYes))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    ResetLevel(resetText);
                    GetOut();
                }
                if (GUI.Button(ResetMenuRectNo, ResetMenuTextNo))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    GetOut();
                }

            }
        }
    }

    /// <summary>
    /// Writes starting values under every key for the map prefix, e.g. desert gives desertstats.lvl
    /// = 1, then rereads all three levels so the labels update. The second map's unlock flag is not
    /// touched.
    /// </summary>
    void ResetLevel(string MapName)
    {
        PlayerPrefs.SetFloat(MapName + "stats.exp", 0);
        PlayerPrefs.SetInt(MapName + "stats.lvl", 1);
        PlayerPrefs.SetInt(MapName + "stats.statpoints", 0);
        PlayerPrefs.SetInt(MapName + "stats.skillpoints", 0);
        PlayerPrefs.SetInt(MapName + "stats.shell", 1);
        PlayerPrefs.SetInt(MapName + "stats.mass", 1);
        PlayerPrefs.SetInt(MapName + "skill.FireBall", 0);
        PlayerPrefs.SetInt(MapName + "skill.Underground", 0);
        PlayerPrefs.SetInt(MapName + "skill.Jump", 0);
        PlayerPrefs.SetInt(MapName + "skill.Heal", 0);
        PlayerPrefs.SetInt(MapName + "skill.Godmode", 0);

        map1lvl = PlayerPrefs.GetInt("desertstats.lvl", 1);
        map2lvl = PlayerPrefs.GetInt("cemeterystats.lvl", 1);
        map3lvl = PlayerPrefs.GetInt("mission3stats.lvl", 1);
    }
}
