/*
 * Options screen pushed onto MainMenu's stack: it changes sound volume in steps of 10, toggles
 * music and vibration, and opens the tutorial as help. Each setting is stored in PlayerPrefs and
 * applied at once. Awake also reads and applies the stored values, so they take effect when the
 * menu scene loads even if this screen is never opened. While the help object exists the screen
 * draws nothing, and the help object destroying itself hands control back.
 */
using UnityEngine;

public class OptionsMenu : MenuPosition
{
    Rect SoundRect;
    Rect SoundRectPlus;
    Rect SoundRectMinus;

    Rect MusicRect;

    Rect VibraRect;

    Rect HelpRect;
    Rect BackRect;

    int vibrationValue = 1;
    int musicValue = 1;
    int soundValue = 100;

    public GUISkin SoundSkin;
    public Texture SoundPlusTexture;
    public Texture SoundMinusTexture;
    public Texture SoundFrame;
    public Texture SoundFrame2;
    public Texture SoundFill;

    Rect SoundRect2;

    GameObject helpObject = null;

    /// <summary>
    /// With help open, Escape only destroys the help and returns false, so the stack is left as it
    /// is; otherwise this screen is popped and the one below is shown.
    /// </summary>
    public override bool GetOut()
    {
        if (helpObject == null)
        {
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

        SoundSkin.box.fontSize = (int)(0.052083332f * Display.main.renderingHeight);

        gameObject.AddComponent(typeof(AudioSource));

        SoundRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0f, 2f);
        // The sound bar is the centred row-2 button shrunk by its height on each side, and the
        // freed squares hold the minus and plus buttons. At 1920x1080 the base has x 672, width
        // 576 and height 121.5, so the bar starts at 793.5 and is 333 wide, with minus at 672 and
        // plus at 1126.5.
        SoundRect.Set(SoundRect.x + SoundRect.height, SoundRect.y, SoundRect.width - 2f * SoundRect.height, SoundRect.height);
        SoundRectMinus = new Rect(SoundRect.x - SoundRect.height, SoundRect.y, SoundRect.height, SoundRect.height);
        SoundRectPlus = new Rect(SoundRect.x + SoundRect.width, SoundRect.y, SoundRect.height, SoundRect.height);
        
        MusicRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0f, 3f);

        VibraRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0f, 4f);

        HelpRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0f, 5f);

        BackRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.right, 0f, 5.5f);

        vibrationValue = PlayerPrefs.GetInt("options.vibrations", 1);
        musicValue = PlayerPrefs.GetInt("options.music", 1);
        // Music mute is the main camera's AudioSource volume, and only the muted case needs
        // applying here.
        if (musicValue == 0)
        {
            Camera.main.audio.volume = 0;
        }
        soundValue = PlayerPrefs.GetInt("options.sound", 100);
        AudioListener.volume = soundValue / 100f;
    }

    void Update()
    {
        if (guiOn)
        {
            // The fill is inset 2 pixels and scaled by volume, e.g. 50 on a 333-wide bar gives 333
            // x 0.5 - 4 = 162.5.
            SoundRect2.Set(SoundRect.x + 2, SoundRect.y + 2, SoundRect.width * soundValue / 100f - 4, SoundRect.height - 4);
        }
    }

    void OnGUI()
    {
        if (guiOn && helpObject==null)
        {

            GUI.skin = SoundSkin;
            GUI.DrawTexture(SoundRect, SoundFrame);
            // At zero the fill would have negative width, so it is skipped; the second frame
            // texture is drawn over the fill.
            if (soundValue > 0)
            {
                GUI.DrawTexture(SoundRect2, SoundFill);
            }
            GUI.DrawTexture(SoundRect, SoundFrame2);
            GUI.Box(SoundRect, "Sound");

            if (GUI.Button(SoundRectMinus, SoundMinusTexture))
            {
                audio.PlayOneShot(MainMenu.GuiClick);
                // The value is clamped to 0–100 and persisted, and AudioListener.volume takes the
                // 0–1 fraction.
                soundValue -= 10;
                if (soundValue < 0) soundValue = 0;
                PlayerPrefs.SetInt("options.sound", soundValue);
                AudioListener.volume = soundValue / 100f;
            }
            if (GUI.Button(SoundRectPlus, SoundPlusTexture))
            {
                audio.PlayOneShot(MainMenu.GuiClick);
                soundValue += 10;
                if (soundValue > 100) soundValue = 100;
                PlayerPrefs.SetInt("options.sound", soundValue);
                AudioListener.volume = soundValue / 100f;
            }

            GUI.skin = MainMenu.GuiSkin;

            if (musicValue == 1)
            {
                if (GUI.Button(MusicRect, "Music ON"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    musicValue = 0;
                    PlayerPrefs.SetInt("options.music", 0);
                    Camera.main.audio.volume = 0;
                }
            }
            else
            {
                if (GUI.Button(MusicRect, "Music OFF"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    musicValue = 1;
                    PlayerPrefs.SetInt("options.music", 1);
                    Camera.main.audio.volume = 1;
                }
            }

            if (vibrationValue == 1)
            {
                if (GUI.Button(VibraRect, "Vibrations ON"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    vibrationValue = 0;
                    PlayerPrefs.SetInt("options.vibrations", vibrationValue);
                }
            }
            else
            {
                if (GUI.Button(VibraRect, "Vibrations OFF"))
                {
                    audio.PlayOneShot(MainMenu.GuiClick);
                    vibrationValue = 1;
                    PlayerPrefs.SetInt("options.vibrations", vibrationValue);
                    // Gives a single vibration when vibrations are turned back on.
                    Handheld.Vibrate();
                }
            }

            if (GUI.Button(HelpRect, "Help"))
            {
                // The TutekScreens object destroys itself after its last page. After that,
                // helpObject compares equal to null and this screen draws again.
                helpObject = new GameObject("HelpObject");
                helpObject.AddComponent(typeof(TutekScreens));
            }

            if (GUI.Button(BackRect, "Back"))
            {
                audio.PlayOneShot(MainMenu.GuiClick);
                GetOut();
            }

        }
    }
}
