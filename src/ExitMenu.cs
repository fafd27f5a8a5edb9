/*
 * Exit confirmation page of the main menu: asks whether to quit, then either quits the application
 * or removes itself from MainMenu.MenuPositions.
 */
using UnityEngine;

public class ExitMenu : MenuPosition
{
	Rect ExitRect1;
	Rect ExitRect2;
	Rect ExitRect3;
	
	public override bool GetOut ()
	{
		guiOn = false;
		// Assumes this menu is the last entry; removing it hands the GUI back to the new last
		// entry, if any.
		MainMenu.MenuPositions.RemoveAt(MainMenu.MenuPositions.Count - 1);
		if(MainMenu.MenuPositions.Count >= 1)
		{
			MainMenu.MenuPositions[MainMenu.MenuPositions.Count - 1].guiOn = true;
		}
		return true;
	}
	
	void Awake()
	{
		gameObject.AddComponent(typeof(AudioSource));
		
		ExitRect1 = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0f, 2f);
		ExitRect2 = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, -0.35f, 4f);
		ExitRect3 = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0.35f, 4f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnGUI()
	{
		GUI.skin = MainMenu.GuiSkin;
		if(guiOn == true)
		{
			GUI.Box(ExitRect1, "do you want to exit");
			if(GUI.Button(ExitRect2, "yes"))
			{
				audio.PlayOneShot(MainMenu.GuiClick);
				Application.Quit();
			}
			if(GUI.Button(ExitRect3, "no"))
			{
				GetOut();
				audio.PlayOneShot(MainMenu.GuiClick);
			}
		}
	}
}
