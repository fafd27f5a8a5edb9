/*
 * Scrolls toward the player. Only inside the band -2 ≤ z < 30 does it ask Worm.eatH2, and on true
 * it plays its death sound and is destroyed. Once behind z = -2 it is removed silently.
 */
using UnityEngine;

public class EnemyH2 : MonoBehaviour {

	public float speed = 12;	
	public int exp = 20;
	public AudioClip DeathSound;
 	
	void Update () {
		
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
            if(gameObject.transform.position.z < 30 && gameObject.transform.position.z >= -2)
            {
                if(Worm.eatH2(this))
                {
                    destroy();
                }
            }
            //destroy if dont see
            else if(gameObject.transform.position.z < -2)
            {
                Destroy(gameObject);
            }
        
	}
	
	void destroy()
	{		
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);	
	} 
}
