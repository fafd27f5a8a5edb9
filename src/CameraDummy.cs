/*
 * Turns Gyro.Roll into a tilt: a Roll of 0.5 gives Euler (0, 22.5, -22.5).
 */
using UnityEngine;

public class CameraDummy : MonoBehaviour {

	void Update () {
		transform.rotation=Quaternion.Euler(0,45 * Gyro.Roll,-45 * Gyro.Roll);
	}
}
