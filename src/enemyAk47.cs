/*
 * Scrolls with the world, faces the origin and fires at the worm when within z 30 and 15 units,
 * unless the heal skill is active. Each shot plays a sound, starts a flickering muzzle flash and
 * calls Worm.FireDmg. Being eaten plays the death sound and destroys it.
 */
using UnityEngine;

public class enemyAk47 : MonoBehaviour
{
	public AudioClip DeathSound;
	public Renderer muzzleFlashRenderer;
	public bool flashActive;
	private float flashTime=0.05f;
	private float flashTimer=0.05f;
	public AudioClip fireSound;	
	public int shotDamage=5;
	public int hp=10;
	public int exp=10;
	public float rateOfFire=2.5f;
	private float fireTimer=0.2f;
	private float fireDist=15;
	private float distance=100;
	
	public void flashActivate()
	{
		flashActive=true;
		muzzleFlashRenderer.enabled = true;
	}
	public void flashDeactivate()
	{
		muzzleFlashRenderer.enabled = false;
		flashActive=false;
	}
	void Awake ()
	{
		muzzleFlashRenderer.enabled = false;
	}
	// Update is called once per frame
	void Update ()
	{		
				
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.currentSpeed*Time.deltaTime);
		if(flashActive)
		{
			flashTimer-=Time.deltaTime;
			if(flashTimer<0) 
			{
				// The flash blinks on and off every 0.05 seconds while active.
				muzzleFlashRenderer.enabled = !muzzleFlashRenderer.enabled;
				flashTimer=flashTime;
			}		
		}
		transform.LookAt(Vector3.zero);
		if(Worm.EatAk47(this))
		{	
			destroy();		
		}
		
		if(gameObject.transform.position.z<30f && !Skills.SkillHeal) 
		{
			distance = Vector3.Distance(transform.position, Vector3.zero);
			if(distance < fireDist)
			{
				// The fire timer only counts down while in range. It starts at 0.2, so the first
				// shot comes about 0.2 seconds after entering range. Each shot resets it to 2.5,
				// and the flash is cleared once the timer falls below 1.7, which is 0.8 seconds
				// after the shot.
				if(fireTimer<1.7f)
				{
				flashDeactivate();
				if(fireTimer < 0)
				{
					EtiquetteManager.PlaySound(fireSound);
					flashActivate();				
					Worm.FireDmg(shotDamage);
					fireTimer = rateOfFire;
				}					
				}			
				fireTimer-=Time.deltaTime;
			}		
		}		
	}	
	
	private void destroy()
	{
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);	
	}
}
