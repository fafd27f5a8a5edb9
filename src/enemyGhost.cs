/*
 * A ghost that switches between a good and a bad renderer at random intervals. When the worm eats
 * it, it plays the sound for its current state and is destroyed.
 */
using UnityEngine;

public class enemyGhost : MonoBehaviour
{
	public AudioClip DeathSound1;
	public AudioClip DeathSound2;
	private float changeTimer;
	private  float flickeringTime=1;
	private float flickTimer=0.1f;
	private float flickeringTimer=1;
	private float flickTime=0.1f;
	public Renderer goodGhost;    
	public Renderer badGhost;    	
	public int dmg=150;
	public int exp = 10;
	public int hp=150;
	public bool good=true;	
	// Use this for initialization
	void Awake ()
	{
		flickeringTimer=flickeringTime;
		// A draw from 0 to 2 tested against 1 picks good or bad for the starting state.
		float a=RandomNumber.Float(0, 2);	
		if(a>1f)
		{
			good=true;
			goodGhost.enabled = true;
			badGhost.enabled = false;
		}else{
			good=false;
			badGhost.enabled = true;
			goodGhost.enabled = false;
		}
		changeTimer=RandomNumber.Float(1, 3);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		transform.LookAt(Vector3.zero);
		
		// z moves by Worm.deltaDistance directly each frame, not by a speed multiplied by
		// deltaTime.
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.deltaDistance);
		changeTimer -= Time.deltaTime;
		// Each switch flips the state and draws a new interval of 1 to 3 seconds.
		if(changeTimer<0)
		{			
			good=!good;		
			changeTimer=RandomNumber.Float(1, 3);
			if(good)
			{
				goodGhost.enabled = true;
				badGhost.enabled = false;
			}else{
				badGhost.enabled = true;
				goodGhost.enabled = false;
			}
		}else{
			// In the final second before turning bad, the good renderer blinks every 0.1 seconds
			// as a warning; a bad ghost does not blink.
			if(good && changeTimer<flickeringTime)
			{
				flickTimer-=Time.deltaTime;			
				if(flickTimer<0) 
				{				
					goodGhost.enabled = !goodGhost.enabled;
					flickTimer=flickTime;
				}
			}			
		}
		if(Worm.EatGhost(this))
		{	
			if(good) 
			{
				EtiquetteManager.PlaySound(DeathSound1);
			}else{
				EtiquetteManager.PlaySound(DeathSound2);
			}
			Destroy(gameObject);		
		}
	}		
}
