/*
 * A shooter that scrolls with the world, keeps its turret aimed at the origin and dies when
 * Worm.EatBiker reports contact. While it is inside z < 30, within 15 units of the origin and the
 * heal skill is off, it counts fireTimer down. Each time the timer expires it plays a shot, starts
 * the muzzle flash and deals shotDamage through Worm.FireDmg.
 */
using UnityEngine;

public class EnemyBiker : MonoBehaviour {

	public float speed = 12;	
	public int Hp = 10;
	public int exp = 10;
	public AudioClip DeathSound;
	
	public GameObject Turret;
	public Renderer muzzleFlashRenderer;
	public bool flashActive = false;
	public AudioClip fireSound;
	public int shotDamage = 5;
	private float flashTime = 0.03f;
	private float flashTimer = 0.03f;
	public float rateOfFire = 1.4f;
	/// <summary>
	/// Starts at 0.2, so the first shot comes 0.2 s after entering range and later shots come every
	/// rateOfFire seconds.
	/// </summary>
	private float fireTimer = 0.2f;
	private float fireDist = 15f;
	private float distance  = 100f;
	
	public void flashActivate()
	{
		flashActive = true;
		muzzleFlashRenderer.enabled = true;
	}
	
	public void flashDeactivate()
	{
		muzzleFlashRenderer.enabled = false;
		flashActive = false;
	}
	
	void Awake()
	{
		muzzleFlashRenderer.enabled = false;
	}
  
	void Update () {

		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
		//turret rotate
		Turret.transform.LookAt(Vector3.zero);       	        
		//cut when touching worm
		if(Worm.EatBiker(this))
		{
			destroy();
		}
		//flashe muzzleFlashes
		if(flashActive)
		{
			// flashActive stays true after a shot, so the flash keeps blinking every 0.03 s until
			// the else branch below clears it.
			flashTimer -= Time.deltaTime;
			if(flashTimer < 0)
			{
				muzzleFlashRenderer.enabled = !muzzleFlashRenderer.enabled;
				flashTimer = flashTime;
			}
		}		
		if(gameObject.transform.position.z < 30 && !Skills.SkillHeal)
        {
        	distance = transform.position.magnitude;
			//fire
			if(distance < fireDist)
			{
				fireTimer -= Time.deltaTime;
				if(fireTimer < 0)
				{
					EtiquetteManager.PlaySound(fireSound);
        			flashActivate();					
        			Worm.FireDmg(shotDamage);
        			fireTimer = rateOfFire;					
				}
			}			
        }
		else
		{
			flashDeactivate();
		}
	}
	
	void destroy()
	{		
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);	
	} 
}
