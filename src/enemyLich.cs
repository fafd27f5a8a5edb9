using UnityEngine;

public class enemyLich : MonoBehaviour {

	public AudioClip DeathSound; 
	public AudioClip Firesound; 

	public Transform LicheRay;

	public int hp = 100;
	public int exp=200;
	
	float fireRate =0.5f; //speed of shots
	float timer = -1;
	float fireRange = 40;//distant of shoot
	
	float shotDamage = 400; //damage per shot

	public Renderer LicheRayRenderer;

	void Awake() {
		LicheRayRenderer.enabled=false;
	}
	
	void Update () {
		// Moves against the worm's motion so the worm appears to travel while staying at the
		// origin.
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.currentSpeed * Time.deltaTime); // antiworn move
		transform.LookAt (Vector3.zero);//view to worn

		float distance = transform.position.magnitude; //distance until worn
		
		if (distance < fireRange && !Skills.SkillHeal) {
			// Once eaten, the lich neither shows its ray nor fires in this frame.
			if (Worm.EatLiche(this)) {

				EtiquetteManager.PlaySound(DeathSound);
				Object.Destroy(gameObject);
				return;
			}
			LicheRayRenderer.enabled=true;

			// At distance 40, rayTo is about 3.19, so the width is 2*(4-3.19), about 1.6. Closer
			// targets get a shorter, thicker beam.
			float rayTo=(distance/12.55f); //limitation
			LicheRay.localScale=new Vector3(2*(4-rayTo),2*(4-rayTo),rayTo);
			
			timer -= Time.deltaTime; //shooting
			if (timer < 0) {
				timer = fireRate;
				// Damage rises as distance falls: at 40 it is 11, at 10 it is 41.
				Worm.FireDmg(shotDamage/distance+1);// damage accurding distance
				EtiquetteManager.PlaySound(Firesound);
			} 
		} else
			LicheRayRenderer.enabled=false;

	}
}
