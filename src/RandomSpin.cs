using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class RandomSpin : MonoBehaviour {
	
	
	/// <summary>
	/// With both bounds left at 0 the body gets no spin.
	/// </summary>
	[HideInInspector]
	public float minAngularVelocity;
	[HideInInspector]
	public float maxAngularVelocity;
	
	/// <summary>
	/// Kept so Resume restores the same spin that Pause cleared.
	/// </summary>
	private Vector3 randomAngularVelocity;

	// Use this for initialization
	void Start () {
		float absoluteMinVelocity = minAngularVelocity;
		if (absoluteMinVelocity < 0){
			absoluteMinVelocity = 0;
		}
		// determine a random angular velocity
		randomAngularVelocity.x = Random.Range(minAngularVelocity, maxAngularVelocity);
		randomAngularVelocity.y = Random.Range(minAngularVelocity, maxAngularVelocity);
		randomAngularVelocity.z = Random.Range(minAngularVelocity, maxAngularVelocity);
		
		// 50% chance to reverse direction
		if (Random.value < 0.5f){
			randomAngularVelocity.x*=-1;
		}
		if (Random.value < 0.5f){
			randomAngularVelocity.y*=-1;
		}
		if (Random.value < 0.5f){
			randomAngularVelocity.z*=-1;
		}
		
		// stick on the angular velocity. Feel free to tune this
		rigidbody.angularVelocity = randomAngularVelocity;
	}
	
	// called when we're having a nice lie down and watching the rest of the game play out
	public void Pause(){
		// Only the spin is stopped; linear velocity is left as is.
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	// called when we want to continue rampaging through an innocent forest of fruity bounciness
	public void Resume(){
		rigidbody.angularVelocity = randomAngularVelocity;
	}
}
