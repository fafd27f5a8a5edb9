/*
 * Runs the same phase cycle as the first flying boss, driven by enemyBossHealth2. Each phase has a
 * _Start method that switches shooter, spawner and health timers, and a _Z method that Update runs
 * each frame for z. X has no weave: each z step only adds Worm.currentTurnSpeed, and State1_X runs
 * every frame in any phase to pull x back toward 0. Entry keeps the current x instead of centring
 * it.
 */
using UnityEngine;

public class enemyBossFlying2 : MonoBehaviour
{
	public enemyBossShooting2 shooter;
	public enemyBossSpawning2 spawner;
	public enemyBossHealth2 health;
	public int state;
	private float ComeInSpeed;
	private float ComeToMeSpeed;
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
	/// Within this class, set when x drifts beyond 10 units and cleared once it is back within 1,
	/// selecting the faster extra step in State1_X.
	/// </summary>
	public bool State1_X_Fast;
	
	public enemyBossFlying2()
	{
		ComeInSpeed = -20f;
		ComeToMeSpeed = -2f;
		NearDistance = 20f;
		TempNearDistance = 20f;
		FarDistance = 70f;
		flightZTempSpeed = 20f;
		flightZMaxSpeed = 30f;
		flightZMinSpeed = 20f;
	}
	
	public void Start()
	{
		State0_Start();
	}
	
	public void State0_Start()
	{
		base.transform.position = new Vector3(base.transform.position.x, 0f, 100f);
		EtiquetteManager.PlaySound(ComeInSound);
		state = 0;
	}
	
	public void State0_Z()
	{
		// Same entry as the first boss, except that Worm.currentTurnSpeed also shifts x each
		// frame.
		if (base.transform.position.z > NearDistance)
		{
			base.transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0f, (ComeInSpeed - Worm.currentSpeed) * Time.deltaTime);
		}
		else
		{
			base.transform.position = new Vector3(base.transform.position.x, 0f, NearDistance);
			State2_Start();
		}
	}
	
	/// <summary>
	/// Steps x toward 0 at 10 units/s beyond 10, at 5 units/s between 1 and 10, and leaves it alone
	/// within 1 unit.
	/// </summary>
	public void State0_X()
	{
		if (Mathf.Abs(base.transform.position.x) > 1f)
		{
			if (Mathf.Abs(base.transform.position.x) > 10f)
			{
				if (base.transform.position.x > 0f)
				{
					base.transform.position -= new Vector3(10f * Time.deltaTime, 0f, 0f);
				}
				else
				{
					base.transform.position += new Vector3(10f * Time.deltaTime, 0f, 0f);
				}
			}
			else if (base.transform.position.x > 0f)
			{
				base.transform.position -= new Vector3(5f * Time.deltaTime, 0f, 0f);
			}
			else
			{
				base.transform.position += new Vector3(5f * Time.deltaTime, 0f, 0f);
			}
		}
	}
	
	public void State1_Start()
	{
		// enemyBossHealth2 repeats this call every frame until State2_Start switches it to
		// shooting, so the guard keeps the sound and stopSpawning to one call.
		if (state != 1)
		{
			spawner.stopSpawning();
			EtiquetteManager.PlaySound(ComeToMeSound);
			state = 1;
		}
	}
	
	public void State1_Z()
	{
		if (base.transform.position.z > NearDistance)
		{
			base.transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0f, (ComeToMeSpeed - Worm.currentSpeed) * Time.deltaTime);
		}
		else
		{
			base.transform.position = new Vector3(base.transform.position.x, 0f, NearDistance);
			State2_Start();
		}
	}
	
	public void State1_X()
	{
		// The flag adds a first step: 7 units/s while fast, 1 unit/s otherwise. From x 12 with the
		// flag clear, one frame moves at 1 + 10 and sets the flag. Later frames move at 7 + 10
		// down to 10, then 7 + 5 = 12 units/s until x is below 1, where the flag clears.
		if (State1_X_Fast)
		{
			if (Mathf.Abs(base.transform.position.x) > 1f)
			{
				if (base.transform.position.x > 0f)
				{
					base.transform.position -= new Vector3(7f * Time.deltaTime, 0f, 0f);
				}
				else
				{
					base.transform.position += new Vector3(7f * Time.deltaTime, 0f, 0f);
				}
				if (Mathf.Abs(base.transform.position.x) < 1f)
				{
					State1_X_Fast = false;
				}
			}
		}
		else
		{
			if (Mathf.Abs(base.transform.position.x) > 1f)
			{
				if (base.transform.position.x > 0f)
				{
					base.transform.position -= new Vector3(1f * Time.deltaTime, 0f, 0f);
				}
				else
				{
					base.transform.position += new Vector3(1f * Time.deltaTime, 0f, 0f);
				}
				if (Mathf.Abs(base.transform.position.x) > 10f)
				{
					State1_X_Fast = true;
				}
			}
		}
		// Second step, the same as State0_X, applied after the flag's step in the same frame.
		if (Mathf.Abs(base.transform.position.x) > 1f)
		{
			if (Mathf.Abs(base.transform.position.x) > 10f)
			{
				if (base.transform.position.x > 0f)
				{
					base.transform.position -= new Vector3(10f * Time.deltaTime, 0f, 0f);
				}
				else
				{
					base.transform.position += new Vector3(10f * Time.deltaTime, 0f, 0f);
				}
			}
			else if (base.transform.position.x > 0f)
			{
				base.transform.position -= new Vector3(5f * Time.deltaTime, 0f, 0f);
			}
			else
			{
				base.transform.position += new Vector3(5f * Time.deltaTime, 0f, 0f);
			}
		}
	}
	
	public void State2_Start()
	{
		shooter.startShooting();
		health.startShooting();
		state = 2;
	}
	
	/// <summary>
	/// Band control around NearDistance, as in the first boss: 10, 30 or 20 units/s minus
	/// Worm.currentSpeed, holding still in the band when that speed is 20.
	/// </summary>
	public void State2_Z()
	{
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
		base.transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
	}
	
	public void State3_Start()
	{
		EtiquetteManager.PlaySound(GoOutSound);
		shooter.stopShooting();
		// The spawn countdown restarts at the start of the retreat, not on arrival.
		health.startSpawning();
		state = 3;
	}
	
	public void State3_Z()
	{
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
			// Each frame z is within 70 to 71 calls this.
			State4_Start();
		}
		base.transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
	}
	
	public void State4_Start()
	{
		spawner.startSpawning();
		state = 4;
	}
	
	public void State4_Z()
	{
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
		base.transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0f, (flightZTempSpeed - Worm.currentSpeed) * Time.deltaTime);
	}
	
	/// <summary>
	/// No Update case handles 5, so z stops changing, but State1_X still runs and keeps centring x.
	/// </summary>
	public void State5_Start()
	{
		spawner.stopSpawning();
		shooter.stopShooting();
		state = 5;
	}
	
	private void Update()
	{
		// Runs before the switch in every state, so x is pulled toward 0 during entry, hover,
		// retreat and after State5_Start.
		State1_X();
		switch (state)
		{
		case 0:
			State0_Z();
			break;
		case 1:
			State1_Z();
			break;
		case 2:
			State2_Z();
			break;
		case 3:
			State3_Z();
			break;
		case 4:
			State4_Z();
			break;
		}
	}
}
