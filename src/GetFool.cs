using UnityEngine;

/// <summary>
/// The get-full-version screen that MainMenu opens when DemoCutter has ended the demo at level 10.
/// It only tells the player so; the demo's limit stays in force.
/// </summary>
public class GetFool : MenuPosition
{
	Rect TextRect;
	Rect BackRect;
	
	public override bool GetOut ()
	{
		guiOn = false;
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
		
		TextRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0f, 2f);
		TextRect.height *= 2f;
		BackRect = MainMenu.CreateRect(MainMenu.MenuButtonPosition.center, 0f, 5f);
	}
	
	void OnGUI()
	{
		GUI.skin = MainMenu.GuiSkin;
		if(guiOn == true)
		{
			GUI.Box(TextRect, "this demo ends at level 10\nthe full version goes on");
			if(GUI.Button(BackRect, "Back"))
			{
				GetOut();
				audio.PlayOneShot(MainMenu.GuiClick);
			}
		}
	}
}
