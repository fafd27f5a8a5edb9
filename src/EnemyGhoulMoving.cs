/*
 * A ghoul that moves at its own speed minus the worm's speed and faces the origin. Inside z < 40,
 * while heal is off, it checks Worm.EatGhoulMoving and cycles through three states. State 0 waits
 * for range 25, state 1 grows the flash and fires, and state 2 waits before returning to state 0.
 * Starting in state 0 means it attacks as soon as it is within range.
 */
using UnityEngine;

public class EnemyGhoulMoving : MonoBehaviour {
	
	public float speed = 10;
	public int hp = 10;
	public int exp = 10;
	public AudioClip DeathSound;
    
	private Vector3 startScale = new Vector3(0.5f, 0.5f, 0.5f);
    private Vector3 additiveScale = new Vector3(2, 2, 2);
    
    public Animation ghoulAnimation;
    
    private int state = 0;
    private float fireTime;
    private float flashTime = 1f;
    private float flashTimer = 1f;   
   
    public Renderer MuzzleFlash;
    public GameObject Fireball;
    private float fireDist = 25f;
    private float distance  = 100f;
    public AudioClip fireSound;
    public int shotDamage = 5;
   
    void Awake()
    {
        Fireball.SetActive(false);
        MuzzleFlash.enabled = false;
        ghoulAnimation.Play("walkGhoul");
    }
    
	void Update () {

		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0,  (speed - Worm.currentSpeed) * Time.deltaTime);
		//looking at center
		transform.LookAt(Vector3.zero);
		//fire if near
		if(gameObject.transform.position.z < 40 && !Skills.SkillHeal)
        {
			//cut
			if(Worm.EatGhoulMoving(this))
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
					// Scale grows from 0.5 by 2 per second of flash. Example: after 0.25 s each
					// axis is 1.0.
					MuzzleFlash.gameObject.transform.localScale = startScale + (flashTime - flashTimer) * additiveScale;
					if(flashTimer <= 0)
					{
						ghoulAnimation.Play("walkGhoul");
						// The clone is activated and unparented so it flies on its own after the
						// ghoul is gone.
						GameObject tmp = GameObject.Instantiate(Fireball,Fireball.transform.position, Fireball.transform.rotation) as GameObject;
		            	tmp.SetActive(true);
		            	tmp.transform.parent = null;
	                    MuzzleFlash.enabled = false;
						// fireTime is not assigned in this class, so it holds 0. State 2 then
						// returns to state 0 after one frame.
						flashTimer = fireTime;
						state = 2;						
					}					
				break;
				
				case 2:
					flashTimer -= Time.deltaTime;
					if(flashTimer < 0)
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
