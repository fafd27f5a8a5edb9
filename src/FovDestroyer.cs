/*
 * Destroys the object once it falls behind the V-shaped line z = a·|x| + b.
 */
using UnityEngine;

public class FovDestroyer : MonoBehaviour {
	public static float a=0.6f;
	public float b=-7.0f;
	
	void Update () {
		if(transform.position.z<a*Mathf.Abs(transform.position.x)+b){
			Destroy(gameObject);
		}
	}
}
