/*
 * A pickup that runs as a small state machine stepped once per Update. While scrolling (state 0)
 * it checks each frame whether the worm eats it, unless the heal skill is active. The frame after
 * it is eaten (state 1) it turns off the culling component, tints the ambient light, hides itself,
 * slows global time and places six ghouls. It then waits for its timer (state 2), and finally
 * restores light and time and destroys itself (state 3).
 */
using UnityEngine;

public class HourGlass : MonoBehaviour {	
	private int state=0;
	private float IconSpeed = -30;
	public float radius=10;
	public int exp=200;
	public AudioClip DeathSound;
	public static readonly float timeScale = 0.1f;
	private float timer = 7;
	public Transform Icon;
	public FovDestroyer Fovdistroyer;
	public GameObject ghoul0;
	public GameObject ghoulAnimation;
	// Use this for initialization
	void Start () {
		// The countdown uses scaled deltaTime while Time.timeScale is 0.1, so 7 × 0.1 = 0.7 scaled
		// seconds lasts about 7 real seconds.
		timer*=timeScale;
		radius=RandomNumber.Float(10, 20);
		Icon.Rotate(0, 0, radius*360);
		Icon.localScale = new Vector3(radius, radius, radius);
		// Example: a random 18 gives the icon a scale of 18 and leaves a radius of 10.
		radius/=1.8f;
		transform.position+=new Vector3(0, 0, 40);
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
			case 0:
				transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.currentSpeed*Time.deltaTime);
				Icon.Rotate(0, 0, IconSpeed * Time.deltaTime);
				if(!Skills.SkillHeal && Worm.EatHourGlass(this)){
					EtiquetteManager.PlaySound(DeathSound);
					state=1;
				}
				break;
			case 1:
				Destroy(Fovdistroyer);
				state=2;
				RenderSettings.ambientLight = new Color(0.945f, 0.368f, 0.004f);
				renderer.enabled=false;
				transform.position = Vector3.zero;
				Icon.localScale = new Vector3(30, 30, 30);
				Time.timeScale = timeScale;				
				ghoul0.transform.parent = null;
				ghoul0.SetActive(true);
				
				// The five clones and ghoul0 are then set out in two columns at x = ±5 and z = 10,
				// 15 and 20.
				GameObject ghoul1 = Instantiate(ghoul0) as GameObject;
				GameObject ghoul2 = Instantiate(ghoul0) as GameObject;
				GameObject ghoul3 = Instantiate(ghoul0) as GameObject;
				GameObject ghoul4 = Instantiate(ghoul0) as GameObject;
				GameObject ghoul5 = Instantiate(ghoul0) as GameObject;
				
				ghoul0.transform.position =new Vector3(5, 0, 10);
				ghoul1.transform.position =new Vector3(5, 0, 15);
				ghoul2.transform.position =new Vector3(5, 0, 20);
				ghoul3.transform.position =new Vector3(-5, 0, 10);
				ghoul4.transform.position =new Vector3(-5, 0, 15);
				ghoul5.transform.position =new Vector3(-5, 0, 20);
				break;
			case 2:
				Icon.Rotate(0, 0, IconSpeed * Time.deltaTime);
				timer-=Time.deltaTime;
				if(timer < 0){
					state=3;
				}
				break;
			case 3:
				// Lighting and time scale are only restored if Time.timeScale still holds the
				// value set in state 1.
				if(Time.timeScale == timeScale) {
					RenderSettings.ambientLight = new Color(0.243f, 0.317f, 0.196f);
					Time.timeScale = 1;
					
				}
				Destroy(gameObject);
				break;
		}
	}
}
