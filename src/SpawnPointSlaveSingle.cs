/*
 * Spawns enemies from one fixed point on its own timer. The master sets its pattern, sideways
 * spread and delay range through the property setters. Update counts the timer down by
 * Worm.deltaDistance and, when it goes below zero, draws a new delay from minDelay to maxDelay and
 * places an enemy.
 */
using UnityEngine;

public class SpawnPointSlaveSingle : MonoBehaviour {

	private int enemyPatterns;

	public float timer;
	public float minDelay;
	public float maxDelay;

	/*
	 * Setter for the random sideways offset of spawned enemies
	 */
	public float Shift {
		set {
			shift = value;
		}
	}
	private float shift = 1f;

	public int EnemyPatterns {
		set {
			enemyPatterns = value;
		}
	}

	public float DelayMultiplication {
		get {
			return delayMultiplication;
		}
		set {
			delayMultiplication = value;
			recalculateDelay ();
		}
	}
	private float delayMultiplication = 1f;

	public Vector2 MinMaxDelay {
		get {
			return minMaxDelay;
		}
		set {
			minMaxDelay = value;
			recalculateDelay ();
		}
	}
	private Vector2 minMaxDelay = new Vector2 (0.5f, 1f);
	
	/// <summary>
	/// Both DelayMultiplication and MinMaxDelay call this, so the final call uses both values. It
	/// also restarts the timer, which drops any countdown already in progress.
	/// </summary>
	private void recalculateDelay() {
		minDelay = minMaxDelay.x * delayMultiplication;
		maxDelay = minMaxDelay.y * delayMultiplication;
		
		timer = RandomNumber.Float (minDelay, maxDelay);
	}

	// Use this for initialization
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Worm.deltaDistance;

		if (timer < 0) {
			timer = RandomNumber.Float(minDelay, maxDelay);
			Spawn();
		}
	}
	
	private void Spawn() {
		GameObject pickedUp = EnemyPattern.getEnemy(enemyPatterns);
		// The offset only goes right, from 0 to shift. With the master's shift equal to the slave
		// spacing, this fills the gap up to the next slave.
		pickedUp.transform.position = gameObject.transform.position + new Vector3(RandomNumber.Float(0f, shift), 0f, 0f);
	}
    
    void OnDrawGizmos() {
		Gizmos.color = Color.red;
        Gizmos.DrawIcon(transform.position, "spawnpointS", false);
    }
}
