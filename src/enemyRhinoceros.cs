/*
 * Scrolls toward the worm at its own speed minus the worm's and is destroyed with a sound when
 * Worm.EatRhinoceros reports contact.
 */
using UnityEngine;

public class enemyRhinoceros : MonoBehaviour
{

	public AudioClip DeathSound;
	public int exp = 1000;
	public int dmg=10000;
	public float speed=-10;
	
	private bool Lod2=true;
	
	void Awake()
	{
		// Starting the clip at a random time keeps rhinos spawned together out of step.
		animation["Take 001"].time=RandomNumber.Float(0f, animation["Take 001"].length);
	}
			
	// Update is called once per frame
	void Update ()
	{	
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, (speed-Worm.currentSpeed)*Time.deltaTime);
		if(Worm.EatRhinoceros(this))
		{
			EtiquetteManager.PlaySound(DeathSound);
			Destroy(gameObject);
		}		
	}		
}
