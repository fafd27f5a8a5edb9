/*
 * Once Worm.lvl reaches 10, sets MainMenu.GetFullFlag and loads the Menu scene.
 */
using UnityEngine;

public class DemoCutter : MonoBehaviour {
	void Update () {
		if (Worm.lvl >= 10){
			MainMenu.GetFullFlag = true;
			Application.LoadLevel("Menu");
		}
	}
}
