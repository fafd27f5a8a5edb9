/*
 * Level-up banner. Up enables this component, restores full text alpha, starts the fireworks and
 * sound, and calls EnemyPattern.LevelUp and SpawnPointMine.Init. Update then runs a 1.5 s timeline
 * and disables the component, which also stops OnGUI.
 */
using UnityEngine;

public class LevelUp : MonoBehaviour
{
    Color baseTextColor;
    
    public GUISkin LvlUpGuiSkin;
    public AudioClip LvlUpSound;
    public ParticleEmitter fireworks;
    
    static LevelUp Instance;
    
    Rect TextRect;
    
    float timer;
    float timerMax = 1.5f;
    float timerEmitStop = 1f;
    float FadeStart = 0.5f;
    
    // Use this for initialization
    void Awake ()
    {
        Instance = this;
        // The font is 100 on a 480-pixel-high display and scales with height; the box covers the
        // whole screen.
        LvlUpGuiSkin.box.fontSize = (int)((Display.main.renderingHeight / 480f) * 100f);
        TextRect = new Rect(0f, 0f, Display.main.renderingWidth, Display.main.renderingHeight);
        baseTextColor = LvlUpGuiSkin.box.normal.textColor;
        Instance.enabled = false;
    }
    
    public static void Up()
    {
        Instance.enabled = true;
        Instance.timer = Instance.timerMax;
        Instance.LvlUpGuiSkin.box.normal.textColor = new Color(Instance.baseTextColor.r, Instance.baseTextColor.g, Instance.baseTextColor.b, 1f);
        Instance.fireworks.emit = true;
        Instance.audio.PlayOneShot(Instance.LvlUpSound);
        EnemyPattern.LevelUp();
        SpawnPointMine.Init();
    }
    
    // Update is called once per frame
    void Update ()
    {
        // Timeline from 1.5: fireworks stop once below 1.0, below 0.5 the alpha is 2 * timer so
        // the text fades from 1 to 0, and below 0 the component disables itself.
        timer -= Time.deltaTime;
        if(timer < timerEmitStop)
        {
            if(timer < FadeStart)
            {
                if(timer < 0)
                {
                    timer = 0f;
                    enabled = false;
                }
                else
                {
                    LvlUpGuiSkin.box.normal.textColor = new Color(baseTextColor.r, baseTextColor.g, baseTextColor.b, 2f * timer);
                }
            }
            else
            {
                fireworks.emit = false;
            }
        }
    }
    
    void OnGUI()
    {
        GUI.skin = LvlUpGuiSkin;
        GUI.Box(TextRect, "LEVEL UP");
    }
}
