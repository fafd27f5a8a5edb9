/*
 * When Worm.lvl equals lvl, it deactivates every TurnOff object and activates every TurnOn object,
 * then destroys itself so this happens once.
 */
using UnityEngine;

public class LvlSwitch : MonoBehaviour {

	public int lvl=30;
	public GameObject[] TurnOff;
	public GameObject[] TurnOn;
	
	void Update () {
		if (Worm.lvl==lvl){
			for (int i=0; i<TurnOff.Length; i++){
				TurnOff[i].SetActive(false);
			}
			for (int i=0; i<TurnOn.Length; i++){
				TurnOn[i].SetActive(true);
			}
			Destroy (gameObject);
		}
	}
}
