/*
 * Cycles the boss through three attacks while shooting is on. Each attack plays its animation,
 * waits out a wind-up, fires, and then enters a shared wait mode that picks the next attack at
 * random. The fireball attack clones fireballTemplate, and both laser attacks call
 * LaserTemplate.StartLaser.
 */
using UnityEngine;

public class enemyBossShooting : MonoBehaviour
{
	public GameObject fireballTemplate;
	public BossLaser LaserTemplate;
	private bool shooting;
	/// <summary>
	/// Modes 0, 1 and 2 are attacks; 10, or any other value, is the wait between them.
	/// </summary>
	private int shootingMode;
	public Animation animacja;
	private float RateTime10;
	private float RateTime0;
	private float RateTime0wait;
	private float RateTime1;
	private float RateTime1wait;
	private float RateTime2;
	private float RateTime2wait;
	private float shootingTimer;
	private float RateTimer;
	public AudioClip BallSound;
	
	public enemyBossShooting()
	{
		shootingMode = 1;
		RateTime10 = 1f;
		RateTime0 = 0.8f;
		RateTime0wait = 0.8f;
		RateTime1 = 1.6f;
		RateTime1wait = 0.9f;
		RateTime2 = 1.6f;
		RateTime2wait = 0.9f;
		RateTimer = 1f;
	}
	
	private void CreateFireball()
	{
		// The clone is activated, given a BossFireBall component and placed at the template's
		// position.
		GameObject fireball = Object.Instantiate(fireballTemplate) as GameObject;
		fireball.SetActive(true);
		fireball.AddComponent(typeof(BossFireBall));
		fireball.transform.position = fireballTemplate.transform.position;
		EtiquetteManager.PlaySound(BallSound);
	}
	
	private void CreateLaser1()
	{
		// Both laser modes pass RateTime1wait, 0.9.
		LaserTemplate.StartLaser(RateTime1wait);
	}
	
	public void startShooting()
	{
		shooting = true;
		// Each shooting phase opens with the attack1 laser.
		shoot1start();
	}
	
	public void stopShooting()
	{
		// Only the flag is cleared, and Update then freezes the mode and timer; startShooting
		// restarts from mode 1.
		shooting = false;
	}
	
	private void Update()
	{
		if (shooting)
		{
			switch (shootingMode)
			{
			case 0:
				shoot0();
				break;
			case 1:
				shoot1();
				break;
			case 2:
				shoot2();
				break;
			default:
				wait();
				break;
			}
		}
	}
	
	private void waitStart(float delay)
	{
		shootingMode = 10;
		// The wait is 1 s plus the attack's own wait: 1.8 s after a fireball and 1.9 s after a
		// laser. With the 0.8 s wind-up, fireball attacks start 2.6 s apart.
		RateTimer = RateTime10 + delay;
	}
	
	private void wait()
	{
		if (RateTimer > 0f)
		{
			RateTimer -= Time.deltaTime;
			return;
		}
		// Truncation maps results from 0 up to 2.9 onto cases 0, 1 and 2; anything else falls back
		// to the fireball.
		switch ((int)RandomNumber.Float(0f, 2.9f))
		{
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
	}
	
	private void shoot0start()
	{
		shootingMode = 0;
		RateTimer = RateTime0;
		animacja.Play("attack0");
	}
	
	private void shoot0()
	{
		if (RateTimer > 0f)
		{
			RateTimer -= Time.deltaTime;
		}
		else
		{
			CreateFireball();
			waitStart(RateTime0wait);
		}
	}
	
	private void shoot1start()
	{
		shootingMode = 1;
		RateTimer = RateTime1;
		animacja.Play("attack1");
	}
	
	private void shoot1()
	{
		if (RateTimer > 0f)
		{
			RateTimer -= Time.deltaTime;
		}
		else
		{
			CreateLaser1();
			waitStart(RateTime1wait);
		}
	}
	
	private void shoot2start()
	{
		shootingMode = 2;
		RateTimer = RateTime2;
		animacja.Play("attack2");
	}
	
	private void shoot2()
	{
		if (RateTimer > 0f)
		{
			RateTimer -= Time.deltaTime;
		}
		else
		{
			CreateLaser1();
			waitStart(RateTime2wait);
		}
	}
}
