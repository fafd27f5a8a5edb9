/*
 * A tank that takes two hits. The first kicks it forward, swaps to the damaged renderers, slows
 * the worm and grants hitExp. The second destroys it for destroyExp; with god mode or nitro
 * active, the first hit grants both amounts and destroys it at once.
 */
using UnityEngine;

public class enemyTank : MonoBehaviour
{
	public AudioClip KickSound;
	public AudioClip DeathSound;
	public Renderer renderer11;
	public Renderer renderer12;
	public Renderer renderer21;
	public Renderer renderer22;
	public bool hitFlag;
	public bool hitCount;
	public int hitExp = 100;
	public int destroyExp = 400;
	public float KickSpeed=30;
	public float MaxSpeed=12;
	public float CurrentSpeed=12;
	public float SpeedThreshold=0.5f;
	public float Acceleration=4;
	
	void Awake ()
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Eases CurrentSpeed back toward MaxSpeed at Acceleration per second, stopping within
		// SpeedThreshold.
		float delta = CurrentSpeed - MaxSpeed;
		// After a kick to 30, the 18-unit excess closes at 4 per second and stops within 0.5,
		// about 17.5 / 4 ≈ 4.4 seconds.
		if(Mathf.Abs(delta) > SpeedThreshold)
		{
			if(delta > 0)
				CurrentSpeed -= Acceleration * Time.deltaTime; 
			else
				CurrentSpeed += Acceleration * Time.deltaTime;
		}
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, (CurrentSpeed-Worm.currentSpeed)*Time.deltaTime);
		if(Worm.EatTank(this))
		{			
			// hitFlag lets Hit run only once per continuous contact; it is cleared on the first
			// frame without contact.
			if(!hitFlag)
			{
				Hit();		
			}				
		}else{
			hitFlag=false;
		}
	}
	
	private void Hit()
	{
		hitFlag=true;
		// hitCount records that the tank has already taken its first hit.
		if(hitCount)
		{
			ExperienceManager.Add(destroyExp);
			EtiquetteManager.PlaySound(DeathSound);
			Destroy(gameObject);		
		}else {
			if(Skills.SkillGodMode || Skills.SkillNitro)
			{
				ExperienceManager.Add(hitExp);
				ExperienceManager.Add(destroyExp);
				EtiquetteManager.PlaySound(DeathSound);
				Destroy(gameObject);
			}else{
				EtiquetteManager.PlaySound(KickSound);
				renderer11.enabled=false;
				renderer12.enabled=false;
				renderer21.enabled=true;
				renderer22.enabled=true;
			
				// The kick throws the tank forward at KickSpeed, then it eases back to MaxSpeed.
				CurrentSpeed=KickSpeed;
				Worm.SlowDown(20);
				ExperienceManager.Add(hitExp);
				hitCount=true;					
			}			
		}		
	}
}
