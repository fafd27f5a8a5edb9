/*
 * Keeps a laser beam attached to Start and pointed at End each frame. StartLaser shows it for
 * delay seconds, and Update hides it afterwards. While it is shown, it deals 150 fire damage at
 * most once when its collider meets Target, unless Skills.SkillHeal is set.
 */
using UnityEngine;

public class BossLaser : MonoBehaviour {

	public Transform Start;
	public Transform End;
	public Collider Target;
	private float timer;
	private bool danger;
	public AudioClip laser1;
	public AudioClip laser2;
	
	public void StartLaser(float delay){
		danger=true;
		timer=delay;
		gameObject.SetActive(true);
		EtiquetteManager.PlaySound(laser1);
	}
	
	void Awake () {
		transform.parent=Start;
		transform.localPosition=Vector3.zero;
	}
	
	void Update () {
		transform.LookAt(End);
		timer-=Time.deltaTime;
		if (timer < 0){
			gameObject.SetActive(false);
		}else{
			if(danger){
				if (!Skills.SkillHeal){
					if(collider.bounds.Intersects(Target.bounds)){
						danger=false;
						Worm.FireDmg(150);
						EtiquetteManager.PlaySound(laser2);
					}
				}
			}
		}
	}
}
