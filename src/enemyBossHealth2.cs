/*
 * Handles hit points, the health bar, invulnerability and phase timing the same way as
 * enemyBossHealth, but wired to enemyBossFlying2's State3_Start and State1_Start. The shooting
 * phase lasts 20 s instead of 10, the blink sets the material's main colour instead of _TintColor,
 * and death loads the EndCredits2 prefab.
 */
using UnityEngine;

public class enemyBossHealth2 : MonoBehaviour
{
	public AudioClip Hurt;
	public Texture BossHpBar1;
	public Texture BossHpBar2;
	private Rect BossHpBarRect1;
	private Rect BossHpBarRect2;
	private Color BossHpBarColor;
	public enemyBossFlying2 flying;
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
	
	public enemyBossHealth2()
	{
		Hp = 200f;
		ImmortalTime = 3f;
		ImmortalTimer = -1f;
		ImmortalBlinkTime = 0.5f;
		ImmortalBlinkTimer = 0.5f;
		// Twice the first boss's value, so each hover-and-shoot phase lasts 20 s.
		shootingTime = 20f;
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
		guiMultiplay = Display.main.systemHeight / 480f;
		BossHpBarColor = Color.red;
		BossHpBarRect1 = new Rect(272f * guiMultiplay, 0f * guiMultiplay, 256f * guiMultiplay, 32f * guiMultiplay);
		BossHpBarRect2 = new Rect(331f * guiMultiplay, 0f * guiMultiplay, 190f * guiMultiplay * Hp / 200f, 32f * guiMultiplay);
	}
	
	private void Start()
	{
		shootingTimer = shootingTime;
		spawnTimer = spawnTime;
		shooting = false;
		// Start resets _TintColor, while the blink below writes material.color.
		bossRenderer.material.SetColor("_TintColor", Color.white);
	}
	
	private void Hit()
	{
		ImmortalTimer = ImmortalTime;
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
			EndCredits.BossPosition = base.gameObject.transform.position;
			Skills.StartHideStatic();
			Object.Instantiate(Resources.Load("EndCredits2"), Vector3.zero, Quaternion.identity);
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
				// State3_Start clears shooting through startSpawning, so this call happens once
				// per phase.
				flying.State3_Start();
			}
		}
		else
		{
			spawnTimer -= Time.deltaTime;
			if (spawnTimer < 0f)
			{
				// Repeats every frame until State2_Start calls startShooting; State1_Start ignores
				// the repeats.
				flying.State1_Start();
			}
		}
		// No damage check runs during the 3 s window. The tint holds for 0.5 s after a hit, then
		// alternates every 0.5 s: white at about 0.5 s, red at 1.0 s, and so on.
		if (ImmortalTimer > 0f)
		{
			ImmortalTimer -= Time.deltaTime;
			if (ImmortalBlinkTimer > 0f)
			{
				ImmortalBlinkTimer -= Time.deltaTime;
				return;
			}
			ImmortalBlinkTimer = ImmortalBlinkTime;
			if (!ImmortalBlink)
			{
				ImmortalBlink = true;
				bossRenderer.material.color = Color.red;
				BossHpBarColor = Color.white;
				return;
			}
			ImmortalBlink = false;
			bossRenderer.material.color = Color.white;
			BossHpBarColor = Color.red;
		}
		else
		{
			if (ImmortalBlink)
			{
				bossRenderer.material.color = Color.white;
				BossHpBarColor = Color.red;
				ImmortalBlink = false;
			}
			// Damage comes from being within 3 units of the origin or from a fireball collision at
			// radius 2.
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
		GUI.DrawTexture(BossHpBarRect2, BossHpBar2);
	}
}
