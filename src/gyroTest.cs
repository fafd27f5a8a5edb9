/*
 * Turns this object about its vertical axis to follow the gyroscope, using angles from gravity or
 * from attitude as r1r2 chooses.
 */
using UnityEngine;

public class gyroTest : MonoBehaviour {

	Vector3 rotation;
	public bool r1r2;
	public bool x;
	public bool y;
	public bool z;


 void Awake () {
		Input.gyro.enabled=true;
		// Keeps the screen from sleeping while the gyro is read.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
    }

    void Update () {
		if (r1r2)
			rotation = Quaternion.LookRotation(Input.gyro.gravity).eulerAngles;
		else	
			rotation= Input.gyro.attitude.eulerAngles;

		if (x)
			transform.rotation = Quaternion.Euler(0, rotation.x, 0f);
		if (y)
			transform.rotation = Quaternion.Euler(0, rotation.y, 0f);
		  // When several flags are set, each later one overwrites the rotation, so z wins over y
		  // and x.
		  if (z) 
			transform.rotation = Quaternion.Euler(0, rotation.z, 0f);
    }

	void OnGUI() {
	}




}
