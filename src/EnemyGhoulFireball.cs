/*
 * Scrolls its texture and flies straight at the origin along its own position vector. Within 1
 * unit it plays a sound, deals shotDamage once and hides. It destroys itself on the next frame,
 * since it no longer moves.
 */
using UnityEngine;

public class EnemyGhoulFireball : MonoBehaviour {
	
	public int shotDamage = 40;
    public AudioClip Sound;
    public float speed = 40;
    
    
    private float MaterialSpeedX = 2;
    private float MaterialSpeedY = 3;
	
	private bool deadFlag = false;
   	
	void Update () {
		
		renderer.material.mainTextureOffset += new Vector2 (MaterialSpeedX * Time.deltaTime, MaterialSpeedY * Time.deltaTime);		
		
		
	    if(transform.position.magnitude <= 1)
	    {
	    	if(deadFlag)
	    	{
	    		Destroy(gameObject);
	    	}
	    	else
	    	{
	    		EtiquetteManager.PlaySound(Sound);
		        Worm.FireDmg(shotDamage);       
		        deadFlag = true;
		        renderer.enabled = false;
	    	}
	        
	    }
	    else
	    {
	    	Vector3 tmp = speed * transform.position.normalized;
	    	// When speed is 1 or less, the step uses a speed of 1 so the ball still arrives.
	    	if(tmp.magnitude <= 1)
	    	{
	    		tmp = transform.position.normalized;
	    	}
	        transform.position -= Time.deltaTime * tmp;
	    }
	}
}
