/*
 * Holds one shared System.Random, seeded by Init from MainMenu.Awake; Float maps NextDouble into
 * [min, max), e.g. 0.5 over 2–5 gives 3.5.
 */
using UnityEngine;

public class RandomNumber : MonoBehaviour
{
    static System.Random random;

    public static float Float(float min, float max)
    {
        float res = (float)random.NextDouble();
        res *= max - min;
        return res + min;
    }

    public static void Init()
    {
        random = new System.Random(System.DateTime.Now.Millisecond);
        random.NextDouble();
    }
}
