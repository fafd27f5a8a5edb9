/*
 * Full-screen tutorial slideshow: each click anywhere advances one picture. After the last picture
 * it records completion in PlayerPrefs and destroys its own object, which the menus that created
 * it detect.
 */
using UnityEngine;

public class TutekScreens : MonoBehaviour
{
    static bool used = false;
    /// <summary>
    /// Once true, the value is cached for the rest of the run; while false, PlayerPrefs is read
    /// again on each access.
    /// </summary>
    public static bool Used { get { if (used == false) { used = (PlayerPrefs.GetInt("tutorial.used", 0) == 1 ? true : false); } return used; } }
    Rect rectangle;
    int iterator;
    public Texture[] Pictures;

    void Awake()
    {
        iterator = 0;
        // Falls back to three textures from Resources when none are assigned.
        if (Pictures == null || Pictures.Length == 0)
        {
            Pictures = new Texture[] { Resources.Load("textures/tutekScreens/Tutek1") as Texture, Resources.Load("textures/tutekScreens/Tutek2") as Texture, Resources.Load("textures/tutekScreens/Tutek3") as Texture };
        }
        rectangle = new Rect(0, 0, Display.main.renderingWidth, Display.main.renderingHeight);
    }

    void OnGUI()
    {
        GUI.depth = 0;
        GUI.DrawTexture(rectangle, Pictures[iterator]);
        GUI.color = Color.clear;
        if (GUI.Button(rectangle, "Next >"))
        {
            if (iterator < Pictures.Length - 1)
            {
                iterator++;
            }
            else
            {
                PlayerPrefs.SetInt("tutorial.used", 1);
                Destroy(gameObject);
            }
        }
    }
}
