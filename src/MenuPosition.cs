/*
 * Base for every screen kept on MainMenu.MenuPositions, which is used as a stack; GetIn pushes
 * this screen and clears guiOn on the previous top, and guiOn gates drawing.
 */
using UnityEngine;

public abstract class MenuPosition : MonoBehaviour
{
    public abstract bool GetOut();

    public bool guiOn = false;

    public void GetIn()
    {
        guiOn = true;
        if (MainMenu.MenuPositions.Count >= 1)
        {
            MainMenu.MenuPositions[MainMenu.MenuPositions.Count - 1].guiOn = false;
        }
        MainMenu.MenuPositions.Add(this);
    }
}
