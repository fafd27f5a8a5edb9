/*
 * Drops an enemy from pattern collection 3 by default at a random x within ±spreed, 75 units
 * ahead. The timing follows frequency[Worm.lvl-1]. The timer is static, so it is shared by every
 * instance, and each active instance counts it down.
 */
using UnityEngine;

public class SpawnPointMine : MonoBehaviour {

    public bool activation = false;
    public int patternCollectionNumer = 3;
    public float spreed = 30;
    public static float[] frequency;
    
    private static float timer;

    // Use this for initialization
    public static void Init() {
        // Init must run after frequency is filled and while Worm.lvl is at least 1. The first
        // wait, 0.1/f, is a thousandth of the regular 100/f gap set after each spawn.
        timer = 0.1f / frequency[Worm.lvl-1];
    }

    // Update is called once per frame
    void Update() {
        if (!activation) {
            return;
        }
        timer -= Worm.deltaDistance;

        if (timer < 0) {
            timer = 100f / frequency[Worm.lvl-1];
            Spawn();
        }
    }

    private void Spawn() {
        GameObject pickedUp = EnemyPattern.getEnemy(patternCollectionNumer);
        pickedUp.transform.position = new Vector3(RandomNumber.Float(-spreed, spreed), 0f, 75f);
    }
}
