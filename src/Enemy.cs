/*
 * Moves a destructible obstacle toward the player every frame. It shifts sideways by the worm's
 * turn speed and along z by its own speed minus the worm's speed. While active it asks Worm.hit
 * whether it was struck, and on a hit plays the death sound, hides every renderer and turns
 * inactive. It keeps scrolling after that until it passes z = -2, where it is destroyed.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public float speed = 0;	
	public float slowDown = 0;
	public float frontDamage = 5;	// ramming damage
	public float bottomDamage = 1;	// damage when you run over it
	public float hp = 2;
	public int exp = 10;
	public AudioClip DeathSound;
	public Renderer[] renderery;   
    public bool particleBlood;
    public bool particleWater;
    public bool particleFire;
    public bool particleWood;
    public bool particleMetal;
    public bool particleDust;
    public bool particleStones;
        
    bool Active = true;  
  
	void Update () {
        //have you been destroyed?
        if(Active)
        {
            if(Worm.hit(this))
            {
                destroy();
            }
        }
		
		// Example: with speed 0 and Worm.currentSpeed 20 the object closes in at 20 units per
		// second.
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
		
		if(Active)
		{
            //do details shows late
            if(gameObject.transform.position.z < 30 && !renderery[0].enabled)
            {
                for(int i = 0; i < renderery.Length; i++)               
                {   
                    // Every renderer but the last is shown and the last is hidden. With three
                    // renderers, indexes 0 and 1 show and 2 hides.
                    if(i<renderery.Length - 1)
                    {
                        renderery[i].enabled = true;
                    }
                    else
                    {
                        renderery[i].enabled = false;
                    }
                }
            }
            //destroy if dont see
            else if(gameObject.transform.position.z < -2)
            {
                Destroy(gameObject);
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
        for(int i = 0; i < renderery.Length; i++)               
        {   
            renderery[i].enabled = false;
        }        
        
		// While inactive, the object skips hit checks and the z < 30 swap, so the hidden renderers
		// are not shown again.
		Active = false;       
	} 
}
