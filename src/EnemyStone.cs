using UnityEngine;

public class EnemyStone : MonoBehaviour {

	public float speed = 0;
	public float slowDown = 5;
	public float Damage = 20;	// ramming damage, not scaled by shell
	public AudioClip DeathSound;
    public bool particleBlood;
    public bool particleWater;
    public bool particleFire;
    public bool particleWood;
    public bool particleMetal;
    public bool particleDust;
    public bool particleStones;

    bool Active = true;

	void Update () {
        // As Enemy: one hit per stone, and it scrolls away until it passes behind the player.
        if(Active && Worm.hitStone(this))
        {
            EtiquetteManager.PlaySound(DeathSound);
            Active = false;
        }
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
		if(gameObject.transform.position.z < -2)
		{
			Destroy(gameObject);
		}
	}
}
