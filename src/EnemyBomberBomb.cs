/*
 * Explosion that plays its sound and stops both emitters on the second frame. It then waits 0.764
 * seconds, applies the damage gathered so far, and destroys itself.
 */
using UnityEngine;

public class EnemyBomberBomb : MonoBehaviour {

	private int phase;
	private float timer;
	public AudioClip KaboomSound;
	public ParticleEmitter particleEmitter2;
	private float time = 0.764f;
	private float FireDistance=8;
	float FireDmg=1500;


	
	// Use this for initialization
	void Start () {
		audio.PlayOneShot(KaboomSound);
	}
	
	float TempFireDmg=0;
	
	void Update () {
		transform.position+=new Vector3(Worm.currentTurnSpeed*Time.deltaTime,0,-Worm.currentSpeed*Time.deltaTime);
		switch(phase){
		case 0:
			phase=1;
			break;
		case 1:
			particleEmitter.emit=false;
			particleEmitter2.emit=false;
			timer=time;
			phase++;
			break;
		default:
			timer-=Time.deltaTime;
			
			if (timer<0){
				if (TempFireDmg>0){
					Worm.FireDmg(TempFireDmg);
					
				}
 				Destroy(gameObject);

			}
			break;
		}
				
		// Damage builds up while the explosion is within 8 units of the origin and scales with
		// 1/distance: at distance 2, one second adds 750.
		if (transform.position.magnitude<FireDistance) TempFireDmg+=Time.deltaTime*FireDmg/transform.position.magnitude;	
	}
}
