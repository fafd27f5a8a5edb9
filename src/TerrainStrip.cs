using UnityEngine;

public class TerrainStrip : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.currentSpeed * Time.deltaTime);
		
		// Strips past the player are moved back 100 ahead, overshoot kept, so strip spacing must
		// tile that length.
		if (gameObject.transform.position.z < 0)
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 100);
		
		// Sideways drift beyond 100 either way snaps the strip back to centre.
		if (Mathf.Abs(gameObject.transform.position.x) > 100)
			gameObject.transform.position = new Vector3(0, gameObject.transform.position.y, gameObject.transform.position.z);
	}
}
