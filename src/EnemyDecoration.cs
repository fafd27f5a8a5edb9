using UnityEngine;

public class EnemyDecoration : MonoBehaviour {

	public float speed = 0;
    public bool particleBlood;
    public bool particleWater;
    public bool particleFire;
    public bool particleWood;
    public bool particleMetal;
    public bool particleDust;
    public bool particleStones;

    bool Active = true;

	void Update () {
        // As Enemy: the particles come once, and it scrolls away until it passes behind the player.
        if(Active && Worm.hitDecorations(this))
        {
            Active = false;
        }
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
		if(gameObject.transform.position.z < -2)
		{
			Destroy(gameObject);
		}
	}
}
