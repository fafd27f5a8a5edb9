using UnityEngine;

public class policeCarSignal : MonoBehaviour
{
	float timer=0.5f;
	float time=0.5f;
	
	// Update is called once per frame
	void Update ()
	{
		timer-=Time.deltaTime;
		if(timer<0)
		{
			timer=time;
			// Flips the light every 0.5 seconds to alternate its colours.
			transform.Rotate(new Vector3(0,0,180));
		}
	}
}
