/*
 * Applies kolor to this light and publishes it as kolorS.
 */
using UnityEngine;

public class LightReset : MonoBehaviour
{
    public Color kolor;
    public static Color kolorS;
    
    void Awake()
    {
        light.color = kolor;
        kolorS = kolor;
    }
}
