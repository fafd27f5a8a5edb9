/*
 * Scrolls toward the worm at its own speed minus the worm's and is destroyed with a sound when
 * Worm.EatRhinocerosT reports contact.
 */
using UnityEngine;

public class enemyRhinocerosT : MonoBehaviour
{

	public AudioClip DeathSound;
	public int exp = 1000;
	public int dmg=10000;
	public float speed = -10;
	
	private bool Lod2=true;
	
	void Awake()
	{
	}
			
	// Update is called once per frame
	void Update ()
	{	
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, (speed-Worm.currentSpeed)*Time.deltaTime);
		if(Worm.EatRhinocerosT(this))
		{
			EtiquetteManager.PlaySound(DeathSound);
			Destroy(gameObject);
		}		
	}		
}
