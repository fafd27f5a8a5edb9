/*
 * Draws the title screen and owns the shared menu stack. Awake creates the static MenuPositions
 * list, pushes this screen as its bottom entry, and exposes the skin and click sound through
 * static fields for the other screens. Buttons open sub-screens by finding their objects by name
 * and calling GetIn. Escape closes the top screen through its GetOut.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MenuPosition
{
    public enum MenuButtonPosition { left=0, right=1, center=2 };

    public static bool GetFullFlag = false;

    /// <summary>
    /// Screen size is cached on first use; zero means it has not been read yet.
    /// </summary>
    private static int DispH = 0;
    private static int DispW = 0;

    public GUISkin guiSkin;
    public static GUISkin GuiSkin;

    public AudioClip guiClick;
    public static AudioClip GuiClick;

    public static List<MenuPosition> MenuPositions;

    Rect LogoRect;

    public Texture Logotexture;

    Rect PlayRect;
    Rect OptionsRect;
    Rect BuyFullVersionRect;
    Rect ExitRect;

    Rect VinietRect;
    public Texture VinietTexture;

    static int startcount = 0;

    /// <summary>
    /// Pops the top entry and re-enables the entry that is now on top.
    /// </summary>
    public override bool GetOut()
    {
        guiOn = false;
        MenuPositions.RemoveAt(MenuPositions.Count - 1);
        if (MenuPositions.Count >= 1)
        {
            MenuPositions[MenuPositions.Count - 1].guiOn = true;
        }
        return true;
    }

    /// <summary>
    /// Rows are an eighth of the screen height; a button is 30% of the width and 90% of a row tall,
    /// and margin is a fraction of the height. At 1920x1080 with right, margin 0.05 and row 1: mar
    /// is 54, w 576, h 121.5, x 1920 - 576 - 54 = 1290 and y 135. For center, a negative margin
    /// shifts the button left.
    /// </summary>
    public static Rect CreateRect(MenuButtonPosition position, float margin, float verticalPosition)
    {
        if (DispH == 0)
        {
            DispH = Display.main.renderingHeight;
            DispW = Display.main.renderingWidth;
        }

        float x = 0f;
        float y, h, w;
        float mar = margin * DispH;

        w = 0.3f * DispW;
        h = DispH * 0.125f * 0.9f;

        if (position == MenuButtonPosition.left)
        {
            x = mar;
        }
        else if (position == MenuButtonPosition.center)
        {
            x = 0.5f * DispW - w / 2f + mar;
        }
        else if (position == MenuButtonPosition.right)
        {
            x = DispW - w - mar;
        }
        y = DispH * 0.125f * verticalPosition;

        return new Rect(x, y, w, h);
    }

    void Awake()
    {
        RandomNumber.Init();

        // Font sizes follow the screen height, e.g. 0.052083332 x 1080 truncates to 56.
        guiSkin.button.fontSize = (int)(0.052083332f * Display.main.renderingHeight);
        guiSkin.box.fontSize = (int)(0.052083332f * Display.main.renderingHeight);
        guiSkin.label.fontSize = (int)(0.041666668f * Display.main.renderingHeight);

        if (DispH == 0)
        {
            DispH = Display.main.renderingHeight;
            DispW = Display.main.renderingWidth;
        }

        float d = DispW * 0.25f;

        LogoRect = new Rect(DispW / 2 - d / 2, 0f, d, d / 2);

        GuiSkin = guiSkin;
        GuiClick = guiClick;
        gameObject.AddComponent(typeof(AudioSource));

        // This screen becomes the bottom entry of the stack and starts visible.
        MenuPositions = new List<MenuPosition>();
        GetIn();

        PlayRect = CreateRect(MenuButtonPosition.right, 0.05f, 1f);
        OptionsRect = CreateRect(MenuButtonPosition.right, 0.05f, 2f);
        BuyFullVersionRect = CreateRect(MenuButtonPosition.right, 0.05f, 3f);
        ExitRect = CreateRect(MenuButtonPosition.right, 0.05f, 5f);

        VinietRect = new Rect(0, 0, DispW, DispH);
    }

    void Start()
    {
        startcount++;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.K))
        {
            PlayerPrefs.DeleteAll();
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The bottom entry is never popped. GetOut returning false means the top screen only
            // closed an inner layer and stays on top.
            if (MenuPositions.Count > 1)
            {
                audio.PlayOneShot(GuiClick);
                if (MenuPositions[MenuPositions.Count-1].GetOut())
                {
                    MenuPositions[MenuPositions.Count-1].guiOn = true;
                }
            }
        }

        if (GetFullFlag)
        {
            GetFullFlag = false;
            ((MenuPosition)GameObject.Find("GetFool").GetComponent(typeof(MenuPosition))).GetIn();
        }
    }

    void OnGUI()
    {
        GUI.skin = GuiSkin;
        // The vignette and logo draw even while a sub-screen is on top, so they act as a shared
        // backdrop.
        GUI.DrawTexture(VinietRect, VinietTexture);
        GUI.DrawTexture(LogoRect, Logotexture);

        if (guiOn)
        {
            // Needs scene objects named PlayMenu, OptionsMenu and ExitMenu that carry a
            // MenuPosition component.
            if (GUI.Button(PlayRect, "PLAY"))
            {
                ((MenuPosition)GameObject.Find("PlayMenu").GetComponent(typeof(MenuPosition))).GetIn();
                audio.PlayOneShot(GuiClick);
            }

            if (GUI.Button(OptionsRect, "OPTIONS"))
            {
                ((MenuPosition)GameObject.Find("OptionsMenu").GetComponent(typeof(MenuPosition))).GetIn();
                audio.PlayOneShot(GuiClick);
            }

            if (GUI.Button(ExitRect, "EXIT"))
            {
                ((MenuPosition)GameObject.Find("ExitMenu").GetComponent(typeof(MenuPosition))).GetIn();
                audio.PlayOneShot(GuiClick);
            }
        }
    }
}
