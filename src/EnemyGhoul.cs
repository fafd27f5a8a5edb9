/*
 * Scrolls only with the worm and turns to face the origin. Inside z < 40, while heal is off, it
 * checks Worm.EatGhoul and runs a three-state cycle. State 0 waits until the ghoul is within 25
 * units, then starts the attack animation. State 1 grows the muzzle flash and then launches a copy
 * of the Fireball. State 2 waits before the next attack.
 */
using UnityEngine;

public class EnemyGhoul : MonoBehaviour {

	public int hp = 10;
	public int exp = 10;
	public AudioClip DeathSound;
    
	private Vector3 startScale = new Vector3(0.5f, 0.5f, 0.5f);
    private Vector3 additiveScale = new Vector3(2, 2, 2);
    
    public Animation ghoulAnimation;
    
    /// <summary>
    /// Starting in state 2 delays the first attack by waitTimer.
    /// </summary>
    private int state = 2;
    private float waitTime = 10f;
    private float waitTimer = 10f;
    private float flashTime = 1f;
    private float flashTimer = 1f;   
   
    public Renderer MuzzleFlash;
    public EnemyGhoulFireball Fireball;
    private float fireDist = 25f;
    private float distance  = 100f;
    public AudioClip fireSound;
    public int shotDamage = 5;
   
    void Awake()
    {
        Fireball.gameObject.SetActive(false);
        MuzzleFlash.enabled = false;
        ghoulAnimation.Play("walkGhoul");
    	// Example: with HourGlass.timeScale 1, timeScale is 2. Both animations then run at half
    	// speed, flashTime becomes 2 s, and Fireball.speed is divided by 4.
    	float timeScale = HourGlass.timeScale * 2; 
  		ghoulAnimation["walkGhoul"].speed /= timeScale;
   		ghoulAnimation["attackGhoul"].speed /= timeScale;
        flashTime = 1f * timeScale;
        flashTimer = 1f * timeScale;
        Fireball.speed /= timeScale * 2;
        waitTime = RandomNumber.Float(0f, 1f);
        // Only this first wait is scaled by timeScale. Later waits are reset to waitTime alone.
        waitTimer = waitTime * timeScale;
    }
    
	void Update () {

		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  -Worm.currentSpeed * Time.deltaTime);
		//looking at center
		transform.LookAt(Vector3.zero);    
		//fire if near
		if(gameObject.transform.position.z < 40 && !Skills.SkillHeal)
        {    
			if(Worm.EatGhoul(this))
			{
				destroy();
			}  
			
			switch(state)
			{
				case 0:
					if(Vector3.Distance(transform.position, Vector3.zero) < fireDist)
					{
						ghoulAnimation.Play("attackGhoul");
						flashTimer = flashTime;
						EtiquetteManager.PlaySound(fireSound);
						state = 1;
						MuzzleFlash.gameObject.transform.localScale = startScale;
	                    MuzzleFlash.enabled = true;
					}
				break;
				
				case 1:
					flashTimer -= Time.deltaTime;
					// The flash grows linearly. With flashTime 1 and flashTimer 0.5, each axis is
					// 0.5 + 0.5·2 = 1.5.
					MuzzleFlash.gameObject.transform.localScale = startScale + (flashTime - flashTimer) * additiveScale;
					if(flashTimer <= 0)
					{
						ghoulAnimation.Play("walkGhoul");
						// The template stays an inactive child. The clone is activated and
						// detached so it moves in world space apart from the ghoul.
						GameObject tmp = GameObject.Instantiate(Fireball.gameObject,Fireball.transform.position, Fireball.transform.rotation) as GameObject;
		            	tmp.SetActive(true);
		            	tmp.transform.parent = null;
	                    MuzzleFlash.enabled = false;
						waitTimer = waitTime;
						state = 2;						
					}					
				break;
				
				case 2:
					waitTimer -= Time.deltaTime;
					if(waitTimer < 0)
					{
						state = 0;						
					}						
				break;
			}
		}			
	}	
	
	void destroy()
	{		
		EtiquetteManager.PlaySound(DeathSound);
		Destroy(gameObject);	
	} 
}
