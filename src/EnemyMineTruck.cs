/*
 * Scrolls toward the player and drops mines behind it. It is eaten via Worm.eatMineTruck only
 * within -2 ≤ z < 30, and is removed silently past z = -2.
 */
using UnityEngine;

public class EnemyMineTruck : MonoBehaviour {

	public float speed = 12;	
	public EnemyMine MineTemplate;
	public int exp = 20;
	public AudioClip DeathSound;

	private float MineTimer = 2;
	public float MineDistance = 2;
	private float MineSpread = 4;
 	
	void Update () {
		
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
		// The timer counts distance travelled, not time. With MineDistance 2, a mine drops every 2
		// units the worm covers.
		MineTimer -= Worm.deltaDistance;
		if(MineTimer < 0)
		{
			// Each mine spawns at the truck's position with a random x offset between -4 and 4,
			// copying the template's rotation.
			EnemyMine tmp = (GameObject.Instantiate(MineTemplate.gameObject, transform.position + new Vector3(RandomNumber.Float(-MineSpread, MineSpread), 0, 0), MineTemplate.gameObject.transform.rotation) as GameObject).GetComponent(typeof(EnemyMine)) as EnemyMine;
			tmp.transform.parent = null;
			tmp.transform.localScale = new Vector3(25, 25, 25);
			// Activated and unparented, the clone runs its own EnemyMine logic independently of
			// the truck.
			tmp.gameObject.SetActive(true);
			
			MineTimer = MineDistance;
		}
		
		if(gameObject.transform.position.z < 30 && gameObject.transform.position.z >= -2)
        {
            if(Worm.eatMineTruck(this))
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
