/*
 * Scrolls with the world, faces the origin and shoots at the worm when within z 30 and 15 units,
 * unless the heal skill is active. Each shot calls Worm.FireDmg, plays a sound and shows a
 * stretched flash for 0.1 seconds. Being eaten plays the death sound and destroys it.
 */
using UnityEngine;

public class enemyBow : MonoBehaviour
{
	public AudioClip DeathSound;
	public AudioClip fireSound;	
	public Renderer muzzleFlashRenderer;
	public bool flashActive;
	public bool particleBlood;
	public bool fireFlag;
	private float flashTime=0.1f;
	private float flashTimer=0.1f;
	public float rateOfFire=2.5f;
	private float fireTimer=0.2f;
	public int shotDamage=5;
	private float fireDist=15;
	private float distance=100;

	public int hp=10;
	public int exp = 10;
	
	public void flashActivate()
	{
		flashActive=true;
		muzzleFlashRenderer.enabled = true;
		flashTimer=flashTime;
	}
	public void flashDeactivate()
	{		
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
		transform.LookAt(Vector3.zero);
		if(flashActive)
		{
			flashTimer-=Time.deltaTime;			
			if(flashTimer<0) 
			{
				flashActive=false;
				// The renderer is enabled by flashActivate, so toggling here hides it when the
				// flash ends.
				muzzleFlashRenderer.enabled=!muzzleFlashRenderer.enabled;
			}	
			// The flash stretches only along x, from 3 to 7 over 0.1 seconds; at flashTimer 0.05
			// it is 5 long and 0.2 thick.
			float scale=3f+4f*(1f-flashTimer/flashTime);
			muzzleFlashRenderer.transform.localScale=new Vector3(scale, 0.2f, 0.2f);		
		}
		if(Worm.EatBowS(this))
		{	
			destroy();		
		}

		if(gameObject.transform.position.z<30f && !Skills.SkillHeal) 
		{
			distance = Vector3.Distance(transform.position, Vector3.zero);
			if(distance < fireDist)
			{
				// Shots fire each time the countdown drops below 0. It starts at 0.2 and is reset
				// to rateOfFire, so shots are 2.5 seconds apart while in range.
				if(fireTimer<0)
				{
					flashDeactivate();
					if(fireTimer<0)
					{
						fireFlag=true;
						fireTimer = rateOfFire;
						flashActivate();				
						Worm.FireDmg(shotDamage);

						EtiquetteManager.PlaySound(fireSound);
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
