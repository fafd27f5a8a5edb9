/*
 * Turret that aims at the origin. Once it is nearer than z 30 and within 30 units of the origin,
 * it fires every rateOfFire seconds for shotDamage, unless Skills.SkillHeal is set. Each shot
 * shows a muzzle puff and flash that grow as they fade.
 */
using UnityEngine;

public class EnemyTankTurret : MonoBehaviour {
	public int shotDamage = 40;
	public float rateOfFire = 1.0f;
	private float fireTimer = 0.2f;
	private float fireDist = 30.0f;
	private float puffTime = 0.25f;
	private float flashTime = 0.05f;
	public float puffTimer;
	public float flashTimer;
	public bool fireFlag;
	public Renderer muzzlePuffRenderer;
	public Renderer muzzleFlashRenderer;
	public AudioClip fireSound;
	
	public void flashAndPuffActivate(){
		muzzleFlashRenderer.enabled=true;
		muzzleFlashRenderer.transform.localScale = Vector3.zero;
		flashTimer = flashTime;
		
		muzzlePuffRenderer.enabled = true;
		muzzlePuffRenderer.transform.localScale = Vector3.zero;
		puffTimer = puffTime;

	}
	
	void Awake(){
		muzzlePuffRenderer.enabled = false;
		muzzleFlashRenderer.enabled = false;
		flashTimer = flashTime;
		puffTimer = puffTime;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(Vector3.zero);
		//muzzle puff
		if(muzzlePuffRenderer.enabled){
			puffTimer -= Time.deltaTime;
			if(puffTimer < 0){
				muzzlePuffRenderer.enabled = false;
			}
			// Scale goes from 0.5 at a full timer to 4.5 at zero: a puffTimer of 0.125 out of 0.25
			// gives 2.5.
			float scale = 0.5f + 4 * (1-(puffTimer/puffTime));
			muzzlePuffRenderer.transform.localScale = new Vector3(scale,scale,scale);
			// The flash only advances inside the puff block; its 0.05 seconds ends well before the
			// puff's 0.25 seconds.
			if(muzzleFlashRenderer.enabled){
				flashTimer -= Time.deltaTime;
				if(flashTimer < 0){
					muzzleFlashRenderer.enabled = false;
				}
				float scale2 = 0.5f + 4 * (1-(flashTimer/flashTime));
				muzzleFlashRenderer.transform.localScale = new Vector3(scale2,scale2,scale2);
			}
		}
		if (gameObject.transform.position.z<30 && !Skills.SkillHeal){
			// The countdown only runs inside this block, so the first shot comes at least 0.2
			// seconds after z drops below 30.
			fireTimer -= Time.deltaTime;
			float dist = Vector3.Distance(transform.position,Vector3.zero);
			if(dist < fireDist && fireTimer < 0 && !Skills.SkillHeal){
				fireTimer = rateOfFire;
				flashAndPuffActivate();
				Worm.FireDmg(shotDamage);
				EtiquetteManager.PlaySound(fireSound);
			}
		}
		// Wherever it is and whatever the skill, it is destroyed once behind z -7.
		if (gameObject.transform.position.z<-7){
			Destroy(gameObject);
		}
	}
	
}
