/*
 * Scrolls toward the player and, on first reaching z < 30, swaps its far renderers (rendereryLod2)
 * for its near ones (rendereryLod1). Only after that swap does it ask Worm.EatAbdul each frame.
 * When that returns true, it plays the death sound and destroys itself.
 */
using UnityEngine;

public class EnemyAbdul : MonoBehaviour {

	public float speed = 0;	
	public int hp = 2;
	public int exp = 10;
	public AudioClip DeathSound;
	
	public Renderer[] rendereryLod1;     	//lods
	public Renderer[] rendereryLod2;
		
	bool Lod2 = true;      	
  
	void Update () {

		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
		//get nearer lod2 when you are near
		if(Lod2)
		{
			if(gameObject.transform.position.z < 30)
			{
				// Clearing the flag makes the swap happen once.
				Lod2 = false;
				for(int i = 0; i < rendereryLod2.Length; i++)               
		        {   
			        rendereryLod2[i].enabled = false;	 	                                     
		        } 
		        
		        for(int i = 0; i < rendereryLod1.Length; i++)               
		        {   
			        rendereryLod1[i].enabled = true;	 	                                     
		        }  		
			}
        }
		else 
		{
			if(Worm.EatAbdul(this))
			{
				EatMe();
			}
		}
	}
	
	void EatMe()
	{		
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);	
	} 
}
