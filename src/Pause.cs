/*
 * Pauses gameplay on Escape by freezing Time.timeScale and pausing the music, and draws a
 * quit-or-resume dialog while paused. If an Upgrade window is open, Escape closes it instead of
 * toggling pause.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public static bool isPaused = false;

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
        isPaused = false;

        // The layout is authored for a 480-pixel-high screen and scaled by height on both axes,
        // e.g. a 960-high screen doubles every value.
        float heightScale = Display.main.systemHeight / 480f;
        AskRect = new Rect(200f * heightScale, 100f * heightScale, 400f * heightScale, 150f * heightScale);
        YesRect = new Rect(210f * heightScale, 200f * heightScale, 180f * heightScale, 40f * heightScale);
        NoRect = new Rect(410f * heightScale, 200f * heightScale, 180f * heightScale, 40f * heightScale);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Upgrade.isOpened)
            {
                Upgrade.Close();
            }
            else
            {
                audio.PlayOneShot(clickSound);
                isPaused = !isPaused;
                if (isPaused)
                {
                    Music.Pause();
                    // The current timeScale is saved so that unpausing restores it rather than
                    // assuming 1.
                    timescale = Time.timeScale;
                    Time.timeScale = 0f;
                }
                else
                {
                    // Music resumes only when the music option is on, matching the setting made in
                    // OptionsMenu.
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
        if (isPaused)
        {
            GUI.Box(AskRect, "Quit to main menu\nProgress will be saved");
            if (GUI.Button(YesRect, "Quit"))
            {
                audio.PlayOneShot(clickSound);
                // Time.timeScale is global and survives scene loads, so it is reset to 1 before
                // the menu scene loads.
                Time.timeScale = 1;
                Worm.Instance.saveStats();
                isPaused = false;
                Application.LoadLevel("Menu");
            }
            if (GUI.Button(NoRect, "Resume Game"))
            {
                audio.PlayOneShot(clickSound);
                Time.timeScale = 1;
                isPaused = false;
                if (PlayerPrefs.GetInt("options.music", 1) == 1)
                {
                    Music.Play();
                }
            }
        }
    }
}
