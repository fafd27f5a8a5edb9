/*
 * Bomb that moves with the world while its forward speed of 12 drops by 7 per second. After about
 * 1.7 seconds it explodes once, dealing 300 damage if bomb is within 6 units of the origin and
 * Skills.SkillHeal is off.
 */
using UnityEngine;

public class CaravanBomb : MonoBehaviour {

	public AudioClip detonationSound;
	public Transform bomb;
	private float speed = 12f;
	private float acc = 7f;
	private float range=6;
	int detonationDmg=300;
	public ParticleEmitter kaboom;
	public Renderer pumpkin;
	int state=0;
	
	void Update () {
		transform.position+=new Vector3(Worm.currentTurnSpeed*Time.deltaTime,0,(speed - Worm.currentSpeed)*Time.deltaTime);
		switch(state){
		default:
			break;
		case 0:
			if (speed > 0){
				speed-=acc*Time.deltaTime;
			}else{
				EtiquetteManager.PlaySound(detonationSound);
				if (bomb.position.magnitude < range && !Skills.SkillHeal) Worm.FireDmg(detonationDmg);
				kaboom.emit=true;
				state=1;

				}
			break;
		}
	}
}
