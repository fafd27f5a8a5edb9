/*
 * Each frame shifts the swat by the worm's turn speed and by speed minus the worm's speed; in z
 * range [-2, 30) a true Worm.EatSwat plays DeathSound and destroys it, below -2 it goes silently.
 */
using UnityEngine;

public class EnemySwat : MonoBehaviour {

	public float speed = 12;	
	public int exp = 20;
	public AudioClip DeathSound;
 	
	void Update () {
		
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
            // Rammed between z 30 and -2, as the H2; beyond -2 the object is removed.
            if(gameObject.transform.position.z < 30 && gameObject.transform.position.z >= -2)
            {
                if(Worm.EatSwat(this))
                {
                    destroy();
                }
            }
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
