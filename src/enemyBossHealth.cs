/*
 * Tracks the first boss's hit points, draws its health bar and times its phases. A shooting
 * countdown ends by calling enemyBossFlying.State3 and a spawn countdown ends by calling State1,
 * while the flying script calls startShooting and startSpawning back to swap between them. A hit
 * costs 10 of 200 HP and opens a 3 s invulnerable window with a red and white blink. At 0 HP the
 * listed objects are disabled, the EndCredits prefab is loaded and the boss is destroyed.
 */
using UnityEngine;

public class enemyBossHealth : MonoBehaviour
{
	public AudioClip Hurt;
	public Texture BossHpBar1;
	public Texture BossHpBar2;
	private Rect BossHpBarRect1;
	private Rect BossHpBarRect2;
	private Color BossHpBarColor;
	public enemyBossFlying flying;
	public Renderer bossRenderer;
	private bool ImmortalBlink;
	public GameObject[] toDisable;
	private bool shooting;
	private float Hp;
	private float ImmortalTime;
	private float ImmortalTimer;
	private float ImmortalBlinkTime;
	private float ImmortalBlinkTimer;
	private float shootingTime;
	private float shootingTimer;
	private float spawnTime;
	private float spawnTimer;
	private float guiMultiplay;
	
	public enemyBossHealth()
	{
		Hp = 200f;
		ImmortalTime = 3f;
		ImmortalTimer = -1f;
		ImmortalBlinkTime = 0.5f;
		ImmortalBlinkTimer = 0.5f;
		shootingTime = 10f;
		shootingTimer = 5f;
		spawnTime = 10f;
		spawnTimer = 10f;
		guiMultiplay = 1f;
	}
	
	public void startSpawning()
	{
		shooting = false;
		spawnTimer = spawnTime;
	}
	
	public void startShooting()
	{
		shooting = true;
		shootingTimer = shootingTime;
	}
	
	private void Awake()
	{
		// Scales a layout built for a screen 480 pixels high: at systemHeight 960 the factor is 2,
		// so the back bar becomes 512 by 64 at x 544.
		guiMultiplay = Display.main.systemHeight / 480f;
		BossHpBarColor = Color.red;
		BossHpBarRect1 = new Rect(272f * guiMultiplay, 0f * guiMultiplay, 256f * guiMultiplay, 32f * guiMultiplay);
		// The fill is 190 wide at full HP and shrinks linearly: at Hp 100 and factor 1 it is 95.
		BossHpBarRect2 = new Rect(331f * guiMultiplay, 0f * guiMultiplay, 190f * guiMultiplay * Hp / 200f, 32f * guiMultiplay);
	}
	
	private void Start()
	{
		shootingTimer = shootingTime;
		spawnTimer = spawnTime;
		shooting = false;
		bossRenderer.material.SetColor("_TintColor", Color.white);
	}
	
	private void Hit()
	{
		ImmortalTimer = ImmortalTime;
		// At 10 per hit from 200, the 20th hit kills.
		Hp -= 10f;
		ImmortalBlinkTimer = ImmortalBlinkTime;
		ImmortalBlink = true;
		BossHpBarRect2 = new Rect(BossHpBarRect2.x, BossHpBarRect2.y, 190f * guiMultiplay * Hp / 200f, BossHpBarRect2.height);
		EtiquetteManager.PlaySound(Hurt);
		if (Hp <= 0f)
		{
			for (int i = 0; i < toDisable.Length; i++)
			{
				toDisable[i].SetActive(false);
			}
			// The position is read before Destroy, so the end credits get the boss's last
			// position.
			EndCredits.BossPosition = base.gameObject.transform.position;
			Skills.StartHideStatic();
			Object.Instantiate(Resources.Load("EndCredits"), Vector3.zero, Quaternion.identity);
			Worm.currentSpeed = 20f;
			Worm.currentTurnSpeed = 0f;
			Object.Destroy(base.gameObject);
		}
	}
	
	private void Update()
	{
		if (shooting)
		{
			shootingTimer -= Time.deltaTime;
			if (shootingTimer < 0f)
			{
				// State3 calls startSpawning, which clears shooting, so this runs once per
				// shooting phase.
				flying.State3();
			}
		}
		else
		{
			spawnTimer -= Time.deltaTime;
			if (spawnTimer < 0f)
			{
				// State1 does not reset spawnTimer, so this repeats every frame until State2 calls
				// startShooting.
				flying.State1();
			}
		}
		// While invulnerable, no damage checks run. The blink is also delayed 0.5 seconds after a
		// hit, then toggles tint every 0.5 seconds.
		if (ImmortalTimer > 0f)
		{
			ImmortalTimer -= Time.deltaTime;
			if (ImmortalBlinkTimer > 0f)
			{
				ImmortalBlinkTimer -= Time.deltaTime;
				// Returning here skips the tint toggle until the blink delay has run out.
				return;
			}
			ImmortalBlinkTimer = ImmortalBlinkTime;
			// Hit sets ImmortalBlink to true without tinting, so the first toggle writes white and
			// red follows 0.5 s later.
			if (!ImmortalBlink)
			{
				ImmortalBlink = true;
				bossRenderer.material.SetColor("_TintColor", Color.red);
				BossHpBarColor = Color.white;
				return;
			}
			ImmortalBlink = false;
			bossRenderer.material.SetColor("_TintColor", Color.white);
			BossHpBarColor = Color.red;
		}
		else
		{
			// Clears a red tint left over if the window ends mid-blink.
			if (ImmortalBlink)
			{
				bossRenderer.material.SetColor("_TintColor", Color.white);
				BossHpBarColor = Color.red;
				ImmortalBlink = false;
			}
			// A boss within 3 units of the world origin takes a hit, as does one that
			// FireballEmiter.IfCollide reports at radius 2 while EmiterFlag is set.
			if (base.transform.position.magnitude < 3f)
			{
				Hit();
			}
			else if (FireballEmiter.EmiterFlag && FireballEmiter.IfCollide(base.transform.position, 2f))
			{
				Hit();
			}
		}
	}
	
	private void OnGUI()
	{
		GUI.DrawTexture(BossHpBarRect1, BossHpBar1);
		GUI.color = BossHpBarColor;
		// Only the fill uses BossHpBarColor, which is red normally and white while the boss is
		// tinted red.
		GUI.DrawTexture(BossHpBarRect2, BossHpBar2);
	}
}
