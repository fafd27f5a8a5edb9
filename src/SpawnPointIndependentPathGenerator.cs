/*
 * Spawns enemies in short chains at random moments. Awake turns the spawns-per-step range into a
 * delay range, and while activation is true, Update counts the timer down by Worm.deltaDistance.
 * Each time it runs out, the timer is reset and a chain of random length is laid out: the first
 * enemy goes at a random x across the wave width, and each later one follows from the one before
 * it.
 */
using UnityEngine;

public class SpawnPointIndependentPathGenerator : MonoBehaviour {
	public string lineName = "path___";
	
	public Vector3 wave_vector = new Vector3(60, 0, 100); // default: (60, 0, 100) 
    public Vector2 wave_sps = new Vector2(0.01f, 0.02f); // default: (0.01, 0.02)
    public Vector2 pathLength = new Vector2(5, 10);

	public bool activation = false;
	public int patternCollectionNumer = 0;

	private SpawnPointSlaveSingle[] wave_;

	public float timer;
	public float minDelay;
	public float maxDelay;

	// Use this for initialization
	void Awake () {
		// The reciprocals swap the order, so wave_sps.y gives the shorter delay. With the defaults
		// (0.01, 0.02), minDelay is 50 and maxDelay is 100.
		minDelay = 1 / wave_sps.y;
		maxDelay = 1 / wave_sps.x;
		timer = RandomNumber.Float(minDelay, maxDelay);
	}
	
	// Update is called once per frame
	void Update () {
		if (!activation) {
			return;
		}
		timer -= Worm.deltaDistance;
		
		if (timer < 0) {
			timer = RandomNumber.Float(minDelay, maxDelay);
			// The cast truncates, so with the default (5, 10) a chain has between 5 and 9 enemies
			// (10 only if the draw reaches 10 exactly). A length of zero or less spawns nothing.
			Spawn((int)RandomNumber.Float(pathLength.x, pathLength.y));
		}
	}
	
	private void Spawn(int length) {
		if (length > 0) {
			GameObject pickedUp = EnemyPattern.getEnemy(patternCollectionNumer);
			pickedUp.transform.position = new Vector3(RandomNumber.Float(-wave_vector.x, wave_vector.x), wave_vector.y, wave_vector.z);
			Spawn (length-1, pickedUp.transform.position);
		}
	}
	
	private void Spawn(int length, Vector3 position) {
		if (length > 0) {
			GameObject pickedUp = EnemyPattern.getEnemy(patternCollectionNumer);
			// Each link is placed 2 units further along z than the previous one and drifts up to 3
			// units sideways. This makes the chain a loose line leading away from its first enemy.
			pickedUp.transform.position = position + new Vector3(RandomNumber.Float (-3, 3), 0f, 2);
			Spawn (length-1, pickedUp.transform.position);
		}
	}
}
