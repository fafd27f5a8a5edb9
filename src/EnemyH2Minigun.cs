using UnityEngine;

/// <summary>
/// Scrolls, aims its turret at the origin and dies on Worm.EatH2Minigun contact. Inside z &lt; 30,
/// within 15 units and with heal off, it fires every rateOfFire seconds. Each shot plays a sound,
/// starts the flash and calls Worm.FireDmg with shotDamage.
/// </summary>
public class EnemyH2Minigun : MonoBehaviour {

	public float speed = 12;	
	public int frontDamage = 10; 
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
	/// The first shot comes 0.2 s after entering range.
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
		Turret.transform.LookAt(Vector3.zero);       	        
		if(Worm.EatH2Minigun(this))
		{
			destroy();
		}
		//flahses
		if(flashActive)
		{
			flashTimer -= Time.deltaTime;
			if(flashTimer < 0)
			{
				// Toggling every 0.03 s makes the flash blink until flashDeactivate runs in the
				// else branch.
				muzzleFlashRenderer.enabled = !muzzleFlashRenderer.enabled;
				flashTimer = flashTime;
			}
		}
		if(gameObject.transform.position.z < 30 && !Skills.SkillHeal)
        {
        	distance = transform.position.magnitude;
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
