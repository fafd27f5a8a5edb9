using UnityEngine;

public class enemyBossSpawning2 : MonoBehaviour {
	
	private bool spawning=false;
	
	/// <summary>
	/// Spawn rate per boss variant; it must be assigned before startSpawning, and its entries must
	/// not be zero.
	/// </summary>
	public static float[] frequency;
	private int patternCollectionNumber=4; //4 for ordinary boss enemy pattern
	private float spreed = 30; //wideness of spawning
	private static float timer;
	/// <summary>
	/// Starts high so the first startSpawning wraps to index 0.
	/// </summary>
	private int patternCollectionInnerNumber = 1000;//bossNO
	
	public void stopSpawning () {
		Debug.Log("Boss spawn.stop()");
		spawning = false;
	}
	
	public void startSpawning () {
		patternCollectionInnerNumber++; //bossNO
		if (patternCollectionInnerNumber >= frequency.Length) // if next boss-number more than count of boss variants
			patternCollectionInnerNumber = 0;
		
		EnemyPattern.BossLevelUp(patternCollectionInnerNumber); // set boss parametres
		spawning = true;
	}

	void Update () {
		if (!spawning) return;
		// Timer counts worm travel rather than seconds. The timer is static, so it is shared with
		// every instance of this class.
		timer -= Worm.deltaDistance; //attack frequency depend by worm-speed
		if (timer < 0) {
			timer = 1 / frequency[patternCollectionInnerNumber];
			GameObject newEnemys = EnemyPattern.getEnemy (patternCollectionNumber);
			newEnemys.transform.position = new Vector3 (RandomNumber.Float (-spreed, spreed), 0, 75);
		}
	}
}
