/*
 * Moves the boss on z and x through a numbered phase cycle and switches its shooter, spawner and
 * health timers at each phase change. Entry flies in from z 100 to NearDistance and then starts
 * phase 2, which hovers and shoots. When enemyBossHealth's shooting countdown runs out it calls
 * State3, which retreats to FarDistance; arriving there starts phase 4, where the spawner runs.
 * When the spawn countdown runs out it calls State1, a slow approach that ends in phase 2 again.
 * Every z step subtracts Worm.currentSpeed, and every x step adds Worm.currentTurnSpeed.
 */
using UnityEngine;

public class enemyBossFlying : MonoBehaviour
{
	public enemyBossShooting shooter;
	public enemyBossSpawning spawner;
	public enemyBossHealth health;
	/// <summary>
	/// Phase read by Update: 0 entry, 1 approach, 2 hover near NearDistance, 3 retreat, 4 hover at
	/// FarDistance; 5 has no case, so the boss is no longer moved here.
	/// </summary>
	private int state;
	private float ComeInSpeed;
	private float ComeToMeSpeed;
	private float flightXDistance;
	private float flightXDistance2;
	private float flightXTempSpeed;
	private float flightXMaxSpeed;
	private float flightXMinSpeed;
	private bool flightXDirection;
	private float NearDistance;
	private float TempNearDistance;
	private float FarDistance;
	private float flightZTempSpeed;
	private float flightZMaxSpeed;
	private float flightZMinSpeed;
	public AudioClip ComeInSound;
	public AudioClip ComeToMeSound;
	public AudioClip GoOutSound;
	
	public enemyBossFlying()
	{
		ComeInSpeed = -20f;
		ComeToMeSpeed = -2f;
		flightXDistance = 7f;
		flightXDistance2 = 15f;
		flightXTempSpeed = 5f;
		flightXMaxSpeed = 12f;
		flightXMinSpeed = 5f;
		flightXDirection = true;
		NearDistance = 20f;
		TempNearDistance = 20f;
		FarDistance = 70f;
		flightZTempSpeed = 20f;
		flightZMaxSpeed = 30f;
		flightZMinSpeed = 20f;
	}
	
	public void Start()
	{
		State0();
	}
	
	public void State0()
	{
		base.transform.position = new Vector3(0f, 0f, 100f);
		EtiquetteManager.PlaySound(ComeInSound);
		state = 0;
	}
	
	public void State1()
	{
		// enemyBossHealth calls State1 every frame while its spawn countdown is negative, until
		// State2 switches health to shooting; this guard plays the sound and stops spawning only
		// once per approach.
		if (state != 1)
		{
			spawner.stopSpawning();
			EtiquetteManager.PlaySound(ComeToMeSound);
			state = 1;
		}
	}
	
	public void State2()
	{
		shooter.startShooting();
		health.startShooting();
		state = 2;
	}
	
	public void State3()
	{
		EtiquetteManager.PlaySound(GoOutSound);
		shooter.stopShooting();
		// Restarting the spawn countdown here means spawnTime counts from the start of the
		// retreat, not from arrival at FarDistance.
		health.startSpawning();
		state = 3;
	}
	
	public void State4()
	{
		spawner.startSpawning();
		state = 4;
	}
	
	public void State5()
	{
		spawner.stopSpawning();
		shooter.stopShooting();
		state = 5;
	}
	
	private void Update()
	{
		switch (state)
		{
		case 0:
			{
				if (base.transform.position.z > NearDistance)
				{
					// With Worm.currentSpeed 10 the boss closes at 30 units/s, so the 80 units
					// from z 100 to 20 take about 2.7 s.
					base.transform.position += new Vector3(0f, 0f, (ComeInSpeed - Worm.currentSpeed) * Time.deltaTime);
				}
				else
				{
					// Snapping removes the overshoot of the last step.
					base.transform.position = new Vector3(0f, 0f, NearDistance);
					State2();
				}
				break;
			}
		case 1:
			{
				if (base.transform.position.z > NearDistance)
				{
					base.transform.position += new Vector3(0f, 0f, (ComeToMeSpeed - Worm.currentSpeed) * Time.deltaTime);
				}
				else
				{
					// X is kept because the approach starts from wherever phase 4's weave left it.
					base.transform.position = new Vector3(base.transform.position.x, 0f, NearDistance);
					State2();
				}
				break;
			}
		case 2:
			// Band control: above NearDistance+1 the z speed is 10, below NearDistance it is 30,
			// inside the band 20, each minus Worm.currentSpeed. With Worm.currentSpeed 20 the boss
			// drifts in at 10 units/s, out at 10 units/s, and holds still inside the 1-unit band.
			if (base.transform.position.z > NearDistance + 1f)
			{
				flightZTempSpeed = flightZMinSpeed / 2f;
			}
			else if (base.transform.position.z < NearDistance)
			{
				flightZTempSpeed = flightZMaxSpeed;
			}
			else
			{
				flightZTempSpeed = flightZMinSpeed;
			}
			base.transform.position += new Vector3(0f, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
			// X speed is 12 beyond 15 units from centre and 5 within 7; between 7 and 15 it keeps
			// its last value.
			if (Mathf.Abs(base.transform.position.x) > flightXDistance2)
			{
				flightXTempSpeed = flightXMaxSpeed;
			}
			else if (Mathf.Abs(base.transform.position.x) < flightXDistance)
			{
				flightXTempSpeed = flightXMinSpeed;
			}
			// The boss weaves between x -7 and 7. On the frame it passes the limit in its current
			// direction, the flag flips and x is not stepped. Worm.currentTurnSpeed is added to
			// each step, so a strong turn can carry x past 15, where the speed of 12 applies.
			if (flightXDirection)
			{
				if (base.transform.position.x > flightXDistance)
				{
					flightXDirection = false;
				}
				else
				{
					base.transform.position += new Vector3((flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			else if (base.transform.position.x < -flightXDistance)
			{
				flightXDirection = true;
			}
			else
			{
				base.transform.position += new Vector3((-flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
			}
			break;
		case 3:
			// Same band rules, around FarDistance; each frame z is inside 70 to 71 calls State4,
			// which starts spawning.
			if (base.transform.position.z > FarDistance + 1f)
			{
				flightZTempSpeed = flightZMinSpeed / 2f;
			}
			else if (base.transform.position.z < FarDistance)
			{
				flightZTempSpeed = flightZMaxSpeed;
			}
			else
			{
				flightZTempSpeed = flightZMinSpeed;
				State4();
			}
			base.transform.position += new Vector3(0f, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
			if (Mathf.Abs(base.transform.position.x) > flightXDistance2)
			{
				flightXTempSpeed = flightXMaxSpeed;
			}
			else if (Mathf.Abs(base.transform.position.x) < flightXDistance)
			{
				flightXTempSpeed = flightXMinSpeed;
			}
			if (flightXDirection)
			{
				if (base.transform.position.x > flightXDistance)
				{
					flightXDirection = false;
				}
				else
				{
					base.transform.position += new Vector3((flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			else if (base.transform.position.x < -flightXDistance)
			{
				flightXDirection = true;
			}
			else
			{
				base.transform.position += new Vector3((-flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
			}
			break;
		case 4:
			// Holds at FarDistance by the same rules until the spawn countdown calls State1.
			if (base.transform.position.z > FarDistance + 1f)
			{
				flightZTempSpeed = flightZMinSpeed / 2f;
			}
			else if (base.transform.position.z < FarDistance)
			{
				flightZTempSpeed = flightZMaxSpeed;
			}
			else
			{
				flightZTempSpeed = flightZMinSpeed;
			}
			base.transform.position += new Vector3(0f, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
			if (Mathf.Abs(base.transform.position.x) > flightXDistance2)
			{
				flightXTempSpeed = flightXMaxSpeed;
			}
			else if (Mathf.Abs(base.transform.position.x) < flightXDistance)
			{
				flightXTempSpeed = flightXMinSpeed;
			}
			if (flightXDirection)
			{
				if (base.transform.position.x > flightXDistance)
				{
					flightXDirection = false;
				}
				else
				{
					base.transform.position += new Vector3((flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			else if (base.transform.position.x < -flightXDistance)
			{
				flightXDirection = true;
			}
			else
			{
				base.transform.position += new Vector3((-flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
			}
			break;
		}
	}
}
