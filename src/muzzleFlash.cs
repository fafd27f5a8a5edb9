/*
 * Gives its object a per-frame Update that does nothing.
 */
using UnityEngine;

public class muzzleFlash : MonoBehaviour {
	
	void Update () {
		
	}
}
