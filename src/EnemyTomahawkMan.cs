/*
 * Scrolls with the world each frame, moving forward at its own speed. Its eat routine grants
 * experience and health at its position, plays a sound and removes the object.
 */
using UnityEngine;

public class EnemyTomahawkMan : MonoBehaviour
{
	public float speed;
	public AudioClip DeathSound;
	public int hp=2;
	public int exp = 10;
	
	// Update is called once per frame
	void Update ()
	{
		// Net z speed is speed minus the worm's speed, so with speed 0 it comes toward the camera
		// at the worm's pace.
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, (speed - Worm.currentSpeed)*Time.deltaTime);
	}
	
	~EnemyTomahawkMan() 
	{
		Debug.Log("TomahawkMan is dead");
	}
	
	private void EatMe ()
	{
		EtiquetteManager.AddExp(exp, transform.position);
		EtiquetteManager.AddHp(hp, transform.position);
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);
	}
}
