using UnityEngine;

public class BossFireBall : MonoBehaviour {

	bool danger = true;

	/// <summary>
	/// Negative speed means the fireball closes on the player faster than the world scrolls; the
	/// player's speed is subtracted on top.
	/// </summary>
	float speed = -20;
	void Awake()
	{
		danger = true;
		transform.localScale = new Vector3(15, 5, 15);
	}
	
	
	void Update () {
		//moving forward and to player
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, (speed - Worm.currentSpeed) * Time.deltaTime);
		//explosion only ones
		if(Mathf.Abs(transform.position.z) < 1 && Mathf.Abs(transform.position.x) < 3 && !Skills.SkillHeal && danger)
		{
			Worm.FireDmg(600f);
			danger = false;
		}
		//destroy inactive if fall behind
		if( transform.position.z < -10)
		{
			Destroy(gameObject);
		}
	}
}
