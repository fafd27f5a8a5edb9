/*
 * Collects experience from kills into a combo. Add sums the points and counts kills that arrive
 * within three seconds of each other, raising a multiplier at 3, 5 and 7 kills. When Update's
 * timer expires, the sum times the multiplier goes to Worm.Instance.RecalculateExp, the combo
 * state is cleared, and after a short delay the display hides. OnGUI shows the running sum and
 * multiplier textures while collecting. State is static and shared; Add reaches textures and
 * sounds through the Instance set in Awake.
 */
using UnityEngine;

public class ExperienceManager : MonoBehaviour
{
    public GUISkin ExperienceGuiSkin;
    
    static string ExperienceTitle = string.Empty;
    static int ExperienceSum;
    static int Count;
    static bool Visible;
    static bool Collect;
    static bool Massacre;
    
    /// <summary>
    /// Multiplier applied at payout: 1, then 2 at the third kill, 3 at the fifth and 5 at the
    /// seventh.
    /// </summary>
    static int Mult = 1;
    /// <summary>
    /// Seconds: the window between kills, the delay after payout before hiding, and the window once
    /// a massacre starts.
    /// </summary>
    static float waitTimeForKill = 3f;
    static float waitTimeForRead = 0.2f;
    static float waitTimeForMassacre = 7f;
    
    static float waitTimer;
    
    public AudioClip TrypkiSound;
    public AudioClip MultikiSound;
    public AudioClip MasakeSound;
    
    /// <summary>
    /// Volume restored at payout; Add saves the camera's volume here just before halving it, so
    /// until the first massacre the restore uses 0.3.
    /// </summary>
    static float MainMusicVolume = 0.3f;
    
    Rect TextRect1;
    Rect TextRect2;
    Rect TextRect3;
    
    float boxFontSize;
    
    static ExperienceManager Instance;
    
    static float fontTimer;
    float guiMultiplay = 1f;
    float fontTime = 0.5f;
    
    Rect MultRectBase;
    Rect MultTextRectBase;
    Rect MultRect;
    Rect MultTextRect;
    
    Texture MultTexture;
    Texture MultTextTexture;
    
    public Texture MultTexture1;
    public Texture MultTexture2;
    public Texture MultTexture3;
    public Texture MultTexture5;
    public Texture MultTextTexture2;
    public Texture MultTextTexture3;
    public Texture MultTextTexture5;
    
    // Use this for initialization
    void Awake ()
    {
        MultTexture = MultTexture1;
        Instance = this;
        // Layout is written for a 480-pixel-high screen and scaled; at 1080 guiMultiplay is 2.25
        // and the 34-point fonts become 76.
        guiMultiplay = Display.main.systemHeight / 480f;
        ExperienceGuiSkin.button.fontSize = (int)(34f * guiMultiplay);
        ExperienceGuiSkin.box.fontSize = (int)(34f * guiMultiplay);
        // In the shown code boxFontSize only scales the massacre pulse in Update.
        boxFontSize = (int)(20f * guiMultiplay);
        ExperienceGuiSkin.label.fontSize = (int)(22f * guiMultiplay);
        TextRect1 = new Rect(245f * guiMultiplay, 440f * guiMultiplay, 140f * guiMultiplay, 32f * guiMultiplay);
        TextRect2 = new Rect(342f * guiMultiplay, 416f * guiMultiplay, 64f * guiMultiplay, 64f * guiMultiplay);
        TextRect3 = new Rect(405f * guiMultiplay, 406f * guiMultiplay, 200f * guiMultiplay, 64f * guiMultiplay);
        
        MultRectBase = new Rect(342f * guiMultiplay, 416f * guiMultiplay, 64f * guiMultiplay, 64f * guiMultiplay);
        MultTextRectBase = new Rect(405f * guiMultiplay, 432f * guiMultiplay, 256f * guiMultiplay, 32f * guiMultiplay);
        
        ExperienceSum = 0;
        Count = 0;
    }
    
    public static void Add(int inExp)
    {
        ExperienceSum += inExp;
        // During a massacre later kills still add to the sum, but they no longer count or restart
        // the timer, so the 7-second window runs out as set.
        if(Massacre == false)
        {
            Count++;
            // Every kill restarts the 3-second window. Example: three kills of 10 within it give
            // sum 30 and Mult 2, so 60 is granted at payout.
            waitTimer = waitTimeForKill;
            if(Count == 1)
            {
                Instance.MultTexture = Instance.MultTexture1;
                Instance.MultTextTexture = null;
            }
            if(Count == 3)
            {
                Mult = 2;
                ExperienceTitle = "triple kill";
                fontTimer = 0;
                Instance.MultTexture = Instance.MultTexture2;
                Instance.MultTextTexture = Instance.MultTextTexture2;
            }
            if(Count == 5)
            {
                Mult = 3;
                ExperienceTitle = "multi kill"; //set another nice text
                fontTimer = 0;
                Instance.MultTexture = Instance.MultTexture3;
                Instance.MultTextTexture = Instance.MultTextTexture3;
            }
            if(Count == 7)
            {
                Mult = 5;
                Massacre = true;
                waitTimer = waitTimeForMassacre;
                ExperienceTitle = "MASSACRE";
                Instance.MultTexture = Instance.MultTexture5;
                Instance.MultTextTexture = Instance.MultTextTexture5;
                MainMusicVolume = Camera.main.audio.volume;
                Camera.main.audio.volume /= 2;
                EtiquetteManager.PlaySound(Instance.MasakeSound);
                fontTimer = 0;
            }
            Visible = true;
            Collect = true;
        }
    }
    
    // Update is called once per frame
    void Update ()
    {
        if(Visible == true)
        {
            waitTimer -= Time.deltaTime;
            if(Collect)
            {
                //if the timer is sub 0 start raising the exp
                if(waitTimer < 0)
                {
                    // The sum is multiplied before Mult and the sum are reset; the volume is
                    // restored whether or not a massacre happened.
                    Worm.Instance.RecalculateExp(ExperienceSum * Mult);
                    Mult = 1;
                    Count = 0;
                    ExperienceSum = 0;
                    Collect = false;
                    Massacre = false;
                    Camera.main.audio.volume = MainMusicVolume;
                    // Collect is now false, so later frames take the else branch and hide the
                    // display after 0.2 s.
                    waitTimer = waitTimeForRead;
                }
                // fontTimer counts down from 0.5 and wraps, so the multiplier rects grow by up to
                // boxFontSize * 0.5 pixels (10 at 480 height) and move up by the same amount,
                // snapping back each half second.
                if(Massacre)
                {
                    fontTimer -= Time.deltaTime;
                    if(fontTimer <= 0)
                    {
                        fontTimer = fontTime;
                    }
                    MultRect.Set(MultRectBase.x, MultRectBase.y - boxFontSize * fontTimer, MultRectBase.width + boxFontSize * fontTimer, MultRectBase.height + boxFontSize * fontTimer);
                    MultTextRect.Set(MultTextRectBase.x, MultTextRectBase.y - boxFontSize * fontTimer, MultTextRectBase.width + boxFontSize * fontTimer, MultTextRectBase.height + boxFontSize * fontTimer);
                }
                else
                {
                    // Outside a massacre the base rects are used; this also resets them on the
                    // payout frame, which clears Massacre.
                    MultRect.Set(MultRectBase.x, MultRectBase.y, MultRectBase.width, MultRectBase.height);
                    MultTextRect.Set(MultTextRectBase.x, MultTextRectBase.y, MultTextRectBase.width, MultTextRectBase.height);
                }
            }
            else
            {
                fontTimer = 0;
                if(waitTimer < 0)
                {
                    Visible = false;
                    ExperienceTitle = string.Empty;
                }
            }
        }
    }
    
    void OnGUI()
    {
        if(Visible == true && Worm.Instance.DeadFlag == false)
        {
            GUI.depth = 0;
            GUI.skin = ExperienceGuiSkin;
            // Drawn only while collecting, so nothing appears during the read delay after payout.
            if(Collect)
            {
                GUI.Label(TextRect1, "+" + ExperienceSum);
                GUI.DrawTexture(MultRect, MultTexture);
                if(MultTextTexture != null)
                {
                    GUI.DrawTexture(MultTextRect, MultTextTexture);
                }
            }
        }
    }
}
