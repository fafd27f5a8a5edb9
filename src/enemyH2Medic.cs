/*
 * Moves forward at its own speed minus the worm's. It disappears silently once behind z -2, and
 * can only be eaten when nearer than z 30.
 */
using UnityEngine;

public class enemyH2Medic : MonoBehaviour
{
	public AudioClip DeathSound;
	public int hp=100;
	public int exp = 20;
	
	
	public float speed = 12;
	
	// Update is called once per frame
	void Update ()
	{
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, (speed - Worm.currentSpeed)*Time.deltaTime);
		if(gameObject.transform.position.z<-2)
		{
			Destroy(gameObject);
		}else if(gameObject.transform.position.z<30)
		{
			if(Worm.eatMedic(this))
			{
				destroy();
			}
		}		
	}
	
	private void destroy()
	{
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);	
	}
}
