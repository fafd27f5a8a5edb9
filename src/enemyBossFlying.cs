using UnityEngine;

/// <summary>
/// Boss flight state machine. State 0 flies in, 2 attacks near the player, 3 retreats, 4 hangs back
/// while minions spawn, 1 returns, 5 stops shooting and spawning and does not move, since Update
/// has no case for it.
/// </summary>
public class enemyBossFlying : MonoBehaviour
{
	public enemyBossShooting shooter;
	public enemyBossSpawning spawner;
	public enemyBossHealth health;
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
	
	/// <summary>
	/// Distances are z units ahead of the player. Speeds are units per second, before the runner's
	/// own speed is subtracted.
	/// </summary>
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
		// Starts 100 units ahead, centred in x. At a net approach of 20 plus the runner speed, it
		// reaches NearDistance 20 in about 4 seconds when the runner stands still.
		base.transform.position = new Vector3(0f, 0f, 100f);
		EtiquetteManager.PlaySound(ComeInSound);
		state = 0;
	}
	
	/// <summary>
	/// Health calls this every frame once the spawn timer runs out, so the guard keeps the sound
	/// and the spawner stop to a single time.
	/// </summary>
	public void State1()
	{
		if (state != 1)
		{
			spawner.stopSpawning();
			EtiquetteManager.PlaySound(ComeToMeSound);
			state = 1;
		}
	}
	
	/// <summary>
	/// State 2 is entered from both state 0 and state 1, so the health timer restarts on every
	/// approach.
	/// </summary>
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
	
	/// <summary>
	/// Every z move subtracts Worm.currentSpeed. This keeps the boss at a fixed distance relative
	/// to the running player and not in world space.
	/// </summary>
	private void Update()
	{
		switch (state)
		{
		case 0:
			{
				Vector3 vector = base.transform.position;
				if (vector.z > NearDistance)
				{
					// ComeInSpeed is negative, so this closes distance. With the runner at 20 the
					// net change is -40 per second.
					base.transform.position += new Vector3(0f, 0f, (ComeInSpeed - Worm.currentSpeed) * Time.deltaTime);
				}
				else
				{
					// Snaps to exactly NearDistance so that the state 2 band test starts inside
					// its range.
					base.transform.position = new Vector3(0f, 0f, NearDistance);
					State2();
				}
				break;
			}
		case 1:
			{
				Vector3 vector2 = base.transform.position;
				if (vector2.z > NearDistance)
				{
					base.transform.position += new Vector3(0f, 0f, (ComeToMeSpeed - Worm.currentSpeed) * Time.deltaTime);
				}
				else
				{
					// Unlike state 0, this keeps the current x so the boss does not jump sideways.
					base.transform.position = new Vector3(base.transform.position.x, 0f, NearDistance);
					State2();
				}
				break;
			}
		case 2:
			Vector3 vector3 = base.transform.position;
			// The hold band is [NearDistance, NearDistance+1]. Above it the boss flies at half the
			// minimum speed (10) so the runner closes in. Below it the boss flies at max speed
			// (30) to pull ahead.
			if (vector3.z > NearDistance + 1f)
			{
				flightZTempSpeed = flightZMinSpeed / 2f;
			}
			else
			{
				Vector3 vector4 = base.transform.position;
				if (vector4.z < NearDistance)
				{
					flightZTempSpeed = flightZMaxSpeed;
				}
				else
				{
					flightZTempSpeed = flightZMinSpeed;
				}
			}
			base.transform.position += new Vector3(0f, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
			Vector3 vector5 = base.transform.position;
			// Beyond 15 units off centre it uses the fast sideways speed. Under 7 units it uses
			// the slow one. Between the two, the last speed is kept.
			if (Mathf.Abs(vector5.x) > flightXDistance2)
			{
				flightXTempSpeed = flightXMaxSpeed;
			}
			else
			{
				Vector3 vector6 = base.transform.position;
				if (Mathf.Abs(vector6.x) < flightXDistance)
				{
					flightXTempSpeed = flightXMinSpeed;
				}
			}
			// Sweeps between -7 and +7 in x. The direction flips only after the edge is passed, so
			// it overshoots by one frame's step. currentTurnSpeed is added so the sweep follows
			// the player's turning.
			if (flightXDirection)
			{
				Vector3 vector7 = base.transform.position;
				if (vector7.x > flightXDistance)
				{
					flightXDirection = false;
				}
				else
				{
					base.transform.position += new Vector3((flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			else
			{
				Vector3 vector8 = base.transform.position;
				if (vector8.x < 0f - flightXDistance)
				{
					flightXDirection = true;
				}
				else
				{
					base.transform.position += new Vector3((0f - flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			break;
		case 3:
			Vector3 vector9 = base.transform.position;
			// Same band logic as state 2, but around FarDistance 70. Reaching the band switches to
			// state 4 and starts spawning.
			if (vector9.z > FarDistance + 1f)
			{
				flightZTempSpeed = flightZMinSpeed / 2f;
			}
			else
			{
				Vector3 vector10 = base.transform.position;
				if (vector10.z < FarDistance)
				{
					flightZTempSpeed = flightZMaxSpeed;
				}
				else
				{
					flightZTempSpeed = flightZMinSpeed;
					// The z move below still runs in this same frame, using the minimum speed.
					State4();
				}
			}
			base.transform.position += new Vector3(0f, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
			Vector3 vector11 = base.transform.position;
			if (Mathf.Abs(vector11.x) > flightXDistance2)
			{
				flightXTempSpeed = flightXMaxSpeed;
			}
			else
			{
				Vector3 vector12 = base.transform.position;
				if (Mathf.Abs(vector12.x) < flightXDistance)
				{
					flightXTempSpeed = flightXMinSpeed;
				}
			}
			if (flightXDirection)
			{
				Vector3 vector13 = base.transform.position;
				if (vector13.x > flightXDistance)
				{
					flightXDirection = false;
				}
				else
				{
					base.transform.position += new Vector3((flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			else
			{
				Vector3 vector14 = base.transform.position;
				if (vector14.x < 0f - flightXDistance)
				{
					flightXDirection = true;
				}
				else
				{
					base.transform.position += new Vector3((0f - flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			break;
		// Holds at FarDistance without changing state. It leaves only when health calls State1.
		case 4:
			Vector3 vector15 = base.transform.position;
			if (vector15.z > FarDistance + 1f)
			{
				flightZTempSpeed = flightZMinSpeed / 2f;
			}
			else
			{
				Vector3 vector16 = base.transform.position;
				if (vector16.z < FarDistance)
				{
					flightZTempSpeed = flightZMaxSpeed;
				}
				else
				{
					flightZTempSpeed = flightZMinSpeed;
				}
			}
			base.transform.position += new Vector3(0f, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
			Vector3 vector17 = base.transform.position;
			if (Mathf.Abs(vector17.x) > flightXDistance2)
			{
				flightXTempSpeed = flightXMaxSpeed;
			}
			else
			{
				Vector3 vector18 = base.transform.position;
				if (Mathf.Abs(vector18.x) < flightXDistance)
				{
					flightXTempSpeed = flightXMinSpeed;
				}
			}
			if (flightXDirection)
			{
				Vector3 vector19 = base.transform.position;
				if (vector19.x > flightXDistance)
				{
					flightXDirection = false;
				}
				else
				{
					base.transform.position += new Vector3((flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
				}
			}
			else if (base.transform.position.x < 0f - flightXDistance)
			{
				flightXDirection = true;
			}
			else
			{
				base.transform.position += new Vector3((0f - flightXTempSpeed + Worm.currentTurnSpeed) * Time.deltaTime, 0f, 0f);
			}
			break;
		}
	}
}
