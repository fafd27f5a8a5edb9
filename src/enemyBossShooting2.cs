/*
 * Runs a boss's three attacks as a state machine that steps each frame while shooting is on.
 * Update picks by shootingMode: modes 0 to 2 run an attack, and any other value counts down
 * RateTimer and then picks an attack at random. Each start method sets its mode and timers, and
 * each attack calls waitStart when it ends to return to waiting. Damage goes to Worm.FireDmg only
 * while the boss's x position is in that attack's range and neither the heal nor the nitro skill
 * is active.
 */
using UnityEngine;

public class enemyBossShooting2 : MonoBehaviour {

	public AudioClip FireFlame; 
	public AudioClip LoadBlast; 
	public AudioClip FireBlast; 

	bool shooting;

	public Animation animacja;

	/// <summary>
	/// Starts at 0, so the first startShooting goes straight into shoot0 with no wait; waitStart
	/// sets it to 10, which Update's default branch handles.
	/// </summary>
	int shootingMode;


	public ParticleEmitter shoot0_emiter0;
	public ParticleEmitter shoot0_emiter1;
	public ParticleEmitter shoot0_emiter2;
	public ParticleEmitter shoot0_emiter3;

	public Renderer Led1;
	public Renderer Led2;
	public Renderer Led3;

	float RateTime10 = 1; 

	float RateTime0wait= 0.8f; 
	float RateTime1wait= 0.9f; 
	float RateTime2wait= 0.9f; 

	float RateTimer= 1; 

	int shoot0_phase;
	float shoot0_shortTime=0.6f; 
	/// <summary>
	/// Starts below zero, so a first shoot0 run without shoot0start moves to phase 1 on its first
	/// frame.
	/// </summary>
	float shoot0_shortTimer = -0.6f; 

	
	//--- shots 1 ---
	public Transform shoot1_turret;
	public ParticleEmitter shoot1_turret_emiter;
	float shoot1_time = 3;
	float shoot1_shortTime = 0.3f; 
	float shoot1_shortTimer = -0.3f; 

	//--- shots 2 ---
	public Transform shoot2_turret;
	public ParticleEmitter shoot2_turret_emiter;

	public void startShooting() {
		shooting = true;
	}

	/// <summary>
	/// Turns off every emitter but keeps shootingMode and the timers, so startShooting picks up the
	/// attack that was running.
	/// </summary>
	public void stopShooting() {
		shooting = false;
		
		shoot0_emiter0.emit=false;
		shoot0_emiter1.emit=false;
		shoot0_emiter2.emit=false;
		shoot0_emiter3.emit=false;

		shoot1_turret_emiter.emit=false;
		shoot2_turret_emiter.emit=false;
	}

    void Update () {
		if (!shooting) return;
		
		switch (shootingMode) {
		case 0:
			shoot0 ();
			break;
		case 1:
			shoot1 ();
			break;
		case 2:	
			shoot2 ();
			break;
		default: //    if startis wait.
			wait ();
			break;
		}
	}


	void waitStart(float delay) { //standard delay[wait()]
		shootingMode = 10;
		// Example: waitStart(0.9) gives RateTimer = 1 + 0.9 = 1.9 seconds of waiting.
		RateTimer = RateTime10+delay;
	}

	void wait() {
		if (RateTimer>0) {
			RateTimer-=Time.deltaTime;
		} else {
			// The cast truncates, so 1.7 picks attack 1; the default branch falls back to shoot0.
			int shooterType = (int)RandomNumber.Float (0, 2.9f);
			Debug.Log("rodzaj ataku : "+shooterType );
			switch(shooterType) {
			case 0:
				shoot0start();
				break;
			case 1:
				shoot1start();
				break;
			case 2:
				shoot2start();
				break;
			default:
				shoot0start();
				break;
			}
		} //end RateTimer
	}
	

	//-----shoot0-------
	void shoot0start() {
		shootingMode=0;
		
		shoot0_shortTimer=shoot0_shortTime; 
		shoot0_phase=0;
	}


	void shoot0() {
		// Phases advance every 0.6 s: phase 1 loads and lights Led1, phase 2 lights Led2, phase 3
		// fires the blast, and the next step ends it, about 2.4 s after shoot0start.
		if (shoot0_shortTimer<0) { //turne time
			shoot0_phase++;
			shoot0_shortTimer=shoot0_shortTime; //next turn after time
			switch(shoot0_phase) {
			case 1:
				EtiquetteManager.PlaySound(LoadBlast);
				Led1.enabled=true;
				break;
			case 2:	
				Led2.enabled=true;
				break;
			case 3:	
				EtiquetteManager.PlaySound(FireBlast);
				Led3.enabled=true;
				shoot0_emiter0.emit=true;
				shoot0_emiter1.emit=true ;
				shoot0_emiter2.emit=true ;
				shoot0_emiter3.emit=true ;
				break;
			default:
				shoot0_emiter0.emit=false;
				shoot0_emiter1.emit=false;
				shoot0_emiter2.emit=false;
				shoot0_emiter3.emit=false;
				
				Led1.enabled=false;
				Led2.enabled=false;
				Led3.enabled=false;

				shoot0_phase=0;
				
				// The 600 damage lands only if the boss is between x = -3 and 3 when the blast
				// ends.
				if (Mathf.Abs(transform.position.x)<3
				    && !Skills.SkillHeal&& !Skills.SkillNitro) 
				{
					Worm.FireDmg(600);
				}

				waitStart(RateTime1wait); //standard delay
				break;
			}
		} else shoot0_shortTimer-=Time.deltaTime;
	}

	//-----shoot1-------
	void shoot1start() {
		EtiquetteManager.PlaySound(FireFlame);
		shootingMode=1; 
		// shoot1 and shoot2 both run for this 3 s.
		RateTimer= shoot1_time; 
		
		shoot1_turret_emiter.emit=true; //on flame
	}

	void shoot1() {
		if (RateTimer<0) { // time end 
			shoot1_turret_emiter.emit=false;//off flame
			waitStart(RateTime1wait); //standard delay
		} else {
			RateTimer-=Time.deltaTime;
			// The hit timer keeps running while the boss is elsewhere, so a hit can land on the
			// first frame past x = 3; after that, hits come every 0.3 s at 60 each.
			shoot1_shortTimer-=Time.deltaTime;
			if (transform.position.x>3) { //if boss-position= right side
				shoot1_turret.LookAt(Vector3.zero);// worn position
				//hurt worm
				if (shoot1_shortTimer<0 
				    && !Skills.SkillHeal && !Skills.SkillNitro) 
				{
					Worm.FireDmg(60);
					shoot1_shortTimer=shoot1_shortTime;
				}
			}
		}
	}

	//-----shoot2-------
	void shoot2start() {
		EtiquetteManager.PlaySound(FireFlame);
		shootingMode=2; 
		RateTimer= shoot1_time; 
		shoot2_turret_emiter.emit=true; //on flame
	}

	void shoot2() {
		if (RateTimer<0) { // time end 
			shoot2_turret_emiter.emit=false;//off flame
			waitStart(RateTime1wait); //standard delay
		} else {
			RateTimer-=Time.deltaTime;
			// Mirrors shoot1 for the left side and shares shoot1_shortTimer.
			shoot1_shortTimer-=Time.deltaTime;
			if (transform.position.x<-3) { //if boss-position= left side
				shoot2_turret.LookAt(Vector3.zero);// rotate to worn
				//hurt worm
				if (shoot1_shortTimer<0 
				    && !Skills.SkillHeal&& !Skills.SkillNitro) 
				{
					Worm.FireDmg(60);
					shoot1_shortTimer=shoot1_shortTime;
				}
			}
		}
	}
}
