/*
 * Moves along z by Worm.deltaDistance per frame. It is destroyed with a sound when Worm.EatMine is
 * true, or silently once z falls below FovDestroyer.a·|x| − 7.
 */
using UnityEngine;

public class EnemyMine : MonoBehaviour {

	public int dmg = 30;
	public AudioClip DeathSound;
	 
	void Update () {
		
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.deltaDistance);
			
		if(Worm.EatMine(this))
		{
			EtiquetteManager.PlaySound(DeathSound);
			Destroy(gameObject);
		}
		else if(transform.position.z < FovDestroyer.a * Mathf.Abs(transform.position.x) - 7) 
		{
			Destroy(gameObject);
		}
	}
}
