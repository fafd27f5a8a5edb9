/*
 * Starts at a quarter of its spawn x, faces the origin and weaves across the centre line while
 * approaching faster than the world scrolls. Beyond z 30 it shows the low-detail renderer and
 * cannot be eaten. Once closer, it swaps to the detailed renderer and checks Worm.EatAbdulT every
 * frame.
 */
using UnityEngine;

public class enemyAbdulT : MonoBehaviour
{
	public AudioClip DeathSound;
	public Renderer rendererLod1;
	public Renderer rendererLod2;
	public int dmg=30;
	public int exp = 10;
	
	public float speed = 3;
	private bool Lod2=true;
	
	void Start()
	{
		transform.position = new Vector3(transform.position.x / 4, transform.position.y,transform.position.z);
	}
			
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt(Vector3.zero);
		// A sideways push of ±3 toward x = 0 is added to the turn speed, so the enemy crosses the
		// centre back and forth.
		float moveX = 3;
		if(transform.position.x > 0)
			moveX = -3;
		transform.position += new Vector3((moveX + Worm.currentTurnSpeed) * Time.deltaTime, 0, (-speed-Worm.currentSpeed)*Time.deltaTime);
		if(Lod2)
		{
			if(gameObject.transform.position.z<30f)
			{
				Lod2=false;
				rendererLod2.enabled=false;
				rendererLod1.enabled=true;
			}			
		}else{
			if(Worm.EatAbdulT(this))
			{
				EatMe();				
			}			
		}		
	}		
	
	private void EatMe()
	{	
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);
	}
}
