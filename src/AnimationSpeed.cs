using UnityEngine;

public class AnimationSpeed : MonoBehaviour {
	
	private float speed=1;

	

	void Start () {

	}

	
	// Update is called once per frame
	void Update () {

		speed = Worm.currentSpeed/15;
		// Keeps the run animation from freezing; worm speed 15 plays at normal rate.
		if (speed<0.05f) speed=0.06f;

		animation["Run"].speed=speed;
	}
}
