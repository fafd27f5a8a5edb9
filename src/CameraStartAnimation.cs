/*
 * Moves the camera from pose 0 to pose 1 to pose 2 as an opening shot, then holds pose 2. Music
 * plays unless the saved option turns it off.
 */
using UnityEngine;

public class CameraStartAnimation : MonoBehaviour {

	private int phase;
	private float timer;
	private Vector3 position0 = new Vector3(0.0f,4.5f,7.0f);
	private Vector3 rotation0 = new Vector3(35,180,0);
	private Vector3 position1 = new Vector3(-7.0f,4.5f,-3.0f);
	private Vector3 rotation1 = new Vector3(35,90,0);
	private Vector3 position2 = new Vector3(0.0f,5.6f,-5.0f);
	private Vector3 rotation2 = new Vector3(29,0,0);

	void Awake () {
		phase=0;
		timer=1;
		if (PlayerPrefs.GetInt("options.music", 1)==0){
			audio.volume=0;
		}else{
			audio.Play();
		}

	}
	
	void Update () {
		// Dividing by 1.25 makes each leg, with timer falling from 1 to 0, last 1.25 seconds.
		timer-=Time.deltaTime/1.25f;
		
		switch (phase){
		case 0:
			if (timer<0){
				phase=1;
				timer=1;

			}else{
				// Linear blend: a timer of 0.25 gives 25% of position0 plus 75% of position1.
				transform.position=position0*timer+position1*(1-timer);
				transform.rotation=Quaternion.Euler(rotation0*timer+rotation1*(1-timer));

			}
			break;
		case 1:
			if (timer<0){
				phase=2;
				timer=1;

			}else{
				transform.position=position1*timer+position2*(1-timer);
				transform.rotation=Quaternion.Euler(rotation1*timer+rotation2*(1-timer));

			}
			break;
		default:
			transform.position=position2;
			transform.rotation=Quaternion.Euler(rotation2);
			// Only this component is removed, so the camera stays at pose 2.
			Destroy(this);
			break;
		}
		
		
	}
}
