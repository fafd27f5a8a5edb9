using UnityEngine;

/// <summary>
/// Start widens the placement by scaling x by 1.3, so x 10 becomes 13. The mine then scrolls by
/// Worm.deltaDistance and vanishes with a sound when Worm.EatMineField reports contact.
/// </summary>
public class EnemyMineField : MonoBehaviour {
	
	public int dmg = 30;
	public AudioClip DeathSound;
    public bool soundReady = true;
    

	// Use this for initialization
	void Start () {
        transform.position = new Vector3(transform.position.x * 1.3f, transform.position.y, transform.position.z); 
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.deltaDistance);
			
		if(Worm.EatMineField(this))
		{
            EtiquetteManager.PlaySound(DeathSound);
			Destroy(gameObject);
		}		
	}
	
}
