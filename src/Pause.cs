using UnityEngine;

public class Pause : MonoBehaviour
{
    public static bool flag = false;

    public GUISkin guiskin;
    public AudioClip clickSound;
    public AudioSource Music;

    public static float timescale = 1f;

    Rect AskRect;
    Rect YesRect;
    Rect NoRect; 

    void Awake()
    {
        gameObject.AddComponent(typeof(AudioSource));
        flag = false;

        // Layout is based on a 480 px tall design. At 1080 px the scale is 2.25, so AskRect
        // becomes 900x337.5.
        float DispH = Display.main.systemHeight / 480f;
        AskRect = new Rect(200f * DispH, 100f * DispH, 400f * DispH, 150f * DispH);
        YesRect = new Rect(210f * DispH, 200f * DispH, 180f * DispH, 40f * DispH);
        NoRect = new Rect(410f * DispH, 200f * DispH, 180f * DispH, 40f * DispH);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape closes an open upgrade screen first, before toggling pause.
            if (Upgrade.isOpened)
            {
                Upgrade.Close();
            }
            else
            {
                audio.PlayOneShot(clickSound);
                flag = !flag;
                if (flag)
                {
                    Music.Pause();
                    // The previous time scale is kept so that unpausing with Escape restores it.
                    timescale = Time.timeScale;
                    Time.timeScale = 0f;
                }
                else
                {
                    // Music only resumes if the music option is on.
                    if (PlayerPrefs.GetInt("options.music", 1) == 1)
                    {
                        Music.Play();
                    }
                    Time.timeScale = timescale;
                }
            }
        }
    }



    void OnGUI()
    {
        GUI.skin = guiskin;
        if (flag)
        {
            GUI.Box(AskRect, "Quit to main menu\nProgress will be saved");
            if (GUI.Button(YesRect, "Quit"))
            {
                audio.PlayOneShot(clickSound);
                // Time scale carries across scene loads, so it is reset to 1 before returning to
                // the menu; stats are saved before the scene changes.
                Time.timeScale = 1;
                Worm.Instance.saveStats();
                flag = false;
                Application.LoadLevel("Menu");
            }
            if (GUI.Button(NoRect, "Resume Game"))
            {
                audio.PlayOneShot(clickSound);
                Time.timeScale = 1;
                flag = false;
                if (PlayerPrefs.GetInt("options.music", 1) == 1)
                {
                    Music.Play();
                }
            }
        }
    }
}
