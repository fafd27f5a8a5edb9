/*
 * Starts at a quarter of its spawn x, faces the origin and weaves across the centre line while
 * approaching faster than the world scrolls. Each frame it asks Worm.EatEvilGnome, passing its
 * death sound. Otherwise it destroys itself behind the same V-shaped boundary that FovDestroyer
 * uses.
 */
using UnityEngine;

public class enemyEvilGnome : MonoBehaviour
{
	public AudioClip DeathSound;
	public int dmg=30;
	public int exp = 10;
	public bool soundReady = true;
	public float speed = 3;
	
	// Use this for initialization
	void Start ()
	{
		transform.position = new Vector3(transform.position.x / 4, transform.position.y,transform.position.z);
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt(Vector3.zero);
		float moveX = 3;
		if(transform.position.x > 0)
			moveX = -3;
		transform.position += new Vector3((moveX + Worm.currentTurnSpeed) * Time.deltaTime, 0, (-speed-Worm.currentSpeed)*Time.deltaTime);
	
		if(Worm.EatEvilGnome(this, DeathSound))
		{	
			Destroy(gameObject);
		}else{
			// The offset is fixed at -7, and experience is added only when soundReady is false.
			if(transform.position.z<FovDestroyer.a*Mathf.Abs(transform.position.x)-7){
				Destroy(gameObject);
				if(!soundReady) { ExperienceManager.Add(exp); }
			}
		}	
	}
}
