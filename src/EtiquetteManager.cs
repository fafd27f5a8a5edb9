/*
 * Shows short-lived floating number labels for damage, healing and experience, and plays one-shot
 * sounds through a small pool of audio sources. The static Add methods use the Instance set in
 * Awake to append a label to one of three lists. Update moves every label up and sideways and
 * counts down its timer. OnGUI draws each list in its own color while Worm.Instance.DeadFlag is
 * false. Awake must run before any static method is called, since it creates the lists, the base
 * rectangle and the audio pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class EtiquetteManager : MonoBehaviour
{
    public Color DamageColor;
    public Color HpColor;
    public Color ExpColor;
    public GUISkin etiquetteGuiSkin;
    static EtiquetteManager Instance;
    
    public float LifeTime = 1f;
    Rect baseRect;
    public Camera mainCamera;
    
    /// <summary>
    /// One label; it must stay a class, because Update changes rect through the foreach variable,
    /// which compiles only for a reference type.
    /// </summary>
    class Plakietka
    {
        public string text;
        public float timer;
        public Rect rect;
    }
    
    List<Plakietka> damageList;
    List<Plakietka> hpList;
    List<Plakietka> expList;
    
    /// <summary>
    /// Ten sources created in Awake and used in turn by PlaySound; soundPlayersIterator is the
    /// index of the next one, wrapping from the last back to 0.
    /// </summary>
    AudioSource[] soundPlayers;
    
    int soundPlayersIterator;
    
    public static void PlaySound(AudioClip sound)
    {
        Instance.soundPlayers[Instance.soundPlayersIterator].PlayOneShot(sound);
        Instance.soundPlayersIterator++;
        if(Instance.soundPlayersIterator >= Instance.soundPlayers.Length)
        {
            Instance.soundPlayersIterator = 0;
        }
    }
    
    public static void AddDamage(int inDamage)
    {
        // While Skills.SkillNitro or Skills.SkillGodMode is set no damage label is added and the
        // call does nothing.
        if(Skills.SkillNitro || Skills.SkillGodMode)
        {
            return;
        }
        // Without a position the label starts at baseRect: left edge at mid-screen, top at the
        // screen's bottom edge, so it rises into view.
        Instance.damageList.Add(new Plakietka()
        {
            timer = Instance.LifeTime,
            text = "-" + inDamage.ToString(),
            rect = new Rect(Instance.baseRect.x, Instance.baseRect.y, Instance.baseRect.width, Instance.baseRect.height)
        });
    }
    
    public static void AddDamage(int inDamage, Vector3 inPosition)
    {
        if(Skills.SkillNitro || Skills.SkillGodMode)
        {
            return;
        }
        // WorldToScreenPoint measures y up from the bottom while GUI rects measure down from the
        // top; baseRect.y is the rendering height, so subtracting flips it. Example: height 480
        // and screen y 100 give GUI y 380.
        Vector3 tempPosition = Instance.mainCamera.WorldToScreenPoint(inPosition);
        Instance.damageList.Add(new Plakietka()
        {
            timer = Instance.LifeTime,
            text = "-" + inDamage.ToString(),
            rect = new Rect(tempPosition.x, Instance.baseRect.y - tempPosition.y, Instance.baseRect.width, Instance.baseRect.height)
        });
    }
    
    public static void AddDamage(float inDamage, Vector3 inPosition)
    {
        if(Skills.SkillNitro || Skills.SkillGodMode)
        {
            return;
        }
        Vector3 tempPosition = Instance.mainCamera.WorldToScreenPoint(inPosition);
        // The cast truncates toward zero, so 12.7 shows as -12.
        Instance.damageList.Add(new Plakietka()
        {
            timer = Instance.LifeTime,
            text = "-" + ((int)inDamage).ToString(),
            rect = new Rect(tempPosition.x, Instance.baseRect.y - tempPosition.y, Instance.baseRect.width, Instance.baseRect.height)
        });
    }
    
    public static void AddHp(int inHp)
    {
        Instance.hpList.Add(new Plakietka()
        {
            timer = Instance.LifeTime,
            text = inHp.ToString(),
            rect = new Rect(Instance.baseRect.x, Instance.baseRect.y, Instance.baseRect.width, Instance.baseRect.height)
        });
    }
    
    public static void AddHp(int inHp, Vector3 inPosition)
    {
        Vector3 tempPosition = Instance.mainCamera.WorldToScreenPoint(inPosition);
        Instance.hpList.Add(new Plakietka()
        {
            timer = Instance.LifeTime,
            text = inHp.ToString(),
            rect = new Rect(tempPosition.x, Instance.baseRect.y - tempPosition.y, Instance.baseRect.width, Instance.baseRect.height)
        });
    }
    
    public static void AddExp(int inExp)
    {
        // Experience labels start one label height (baseRect.height) higher than hp labels at the
        // same position.
        Instance.expList.Add(new Plakietka()
        {
            timer = Instance.LifeTime,
            text = inExp.ToString(),
            rect = new Rect(Instance.baseRect.x, Instance.baseRect.y - Instance.baseRect.height, Instance.baseRect.width, Instance.baseRect.height)
        });
    }
    
    public static void AddExp(int inExp, Vector3 inPosition)
    {
        Vector3 tempPosition = Instance.mainCamera.WorldToScreenPoint(inPosition);
        Instance.expList.Add(new Plakietka()
        {
            timer = Instance.LifeTime,
            text = inExp.ToString(),
            rect = new Rect(tempPosition.x, Instance.baseRect.y - tempPosition.y - Instance.baseRect.height, Instance.baseRect.width, Instance.baseRect.height)
        });
    }
    
    // Use this for initialization
    void Awake ()
    {
        Instance = this;
        damageList = new List<Plakietka>();
        hpList = new List<Plakietka>();
        expList = new List<Plakietka>();
        // Example at 800x480: baseRect is (400, 480, 80, 48), so the label is a tenth of each
        // dimension; the font below is 7% of the height, 33 at 480.
        baseRect = new Rect(Display.main.renderingWidth * 0.5f, Display.main.renderingHeight, Display.main.renderingWidth * 0.1f, Display.main.renderingHeight * 0.1f);
        etiquetteGuiSkin.box.fontSize = (int) (Display.main.renderingHeight * 0.07f);
        
        soundPlayers = new AudioSource[10];
        soundPlayersIterator = 0;
        for(int i = 0; i < soundPlayers.Length; i++)
        {
            soundPlayers[i] = new GameObject("soundplayer_" + i).AddComponent(typeof(AudioSource)) as AudioSource;
        }
    }
    
    // Update is called once per frame
    void Update ()
    {
        // Keys I, O and P add a 999 label of each kind with no position; anyKeyDown skips the
        // three key checks on frames with no press.
        if(Input.anyKeyDown)
        {
            if(Input.GetKeyDown(KeyCode.I))
            {
                AddDamage(999);
            }
            if(Input.GetKeyDown(KeyCode.O))
            {
                AddHp(999);
            }
            if(Input.GetKeyDown(KeyCode.P))
            {
                AddExp(999);
            }
        }
        float deltaTime = Time.deltaTime;
        if(damageList.Count > 0)
        {
            foreach(Plakietka damage in damageList)
            {
                // Each second a label rises baseRect.height * 10, one full screen height since
                // baseRect.height is a tenth of it, and drifts sideways by Worm.currentTurnSpeed;
                // with LifeTime 1 it climbs from the bottom edge to the top.
                damage.rect.Set(damage.rect.x + Worm.currentTurnSpeed * Time.deltaTime, damage.rect.y - baseRect.height * 10f * Time.deltaTime, baseRect.width, baseRect.height);
                damage.timer -= deltaTime;
            }
            // Only the front entry is checked and at most one is removed per frame; entries are
            // appended in order with the same LifeTime, so while LifeTime is unchanged the front
            // one is the oldest.
            if(damageList[0].timer < 0f)
            {
                damageList.RemoveAt(0);
            }
        }
        if(hpList.Count > 0)
        {
            foreach(Plakietka hp in hpList)
            {
                hp.rect.Set(hp.rect.x + Worm.currentTurnSpeed * Time.deltaTime, hp.rect.y - baseRect.height * 10f * Time.deltaTime, baseRect.width, baseRect.height);
                hp.timer -= deltaTime;
            }
            if(hpList[0].timer < 0f)
            {
                hpList.RemoveAt(0);
            }
        }
        if(expList.Count > 0)
        {
            foreach(Plakietka exp in expList)
            {
                exp.rect.Set(exp.rect.x + Worm.currentTurnSpeed * Time.deltaTime, exp.rect.y - baseRect.height * 10f * Time.deltaTime, baseRect.width, baseRect.height);
                exp.timer -= deltaTime;
            }
            if(expList[0].timer < 0f)
            {
                expList.RemoveAt(0);
            }
        }
    }
    
    void OnGUI()
    {
        // Nothing is drawn once Worm's DeadFlag is set, though Update keeps aging the labels.
        if(Worm.Instance.DeadFlag == false)
        {
            GUI.skin = etiquetteGuiSkin;
            
            // GUI.color tints a whole list at a time; the box style and font size come from
            // etiquetteGuiSkin as set in Awake.
            GUI.color = DamageColor;
            foreach(Plakietka damage in damageList)
            {
                GUI.Box(damage.rect, damage.text);
            }
            
            GUI.color = HpColor;
            foreach(Plakietka hp in hpList)
            {
                GUI.Box(hp.rect, hp.text);
            }
            
            GUI.color = ExpColor;
            foreach(Plakietka exp in expList)
            {
                GUI.Box(exp.rect, exp.text);
            }
        }
    }
}
