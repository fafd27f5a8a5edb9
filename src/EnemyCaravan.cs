/*
 * Once closer than z 40, the caravan fires rounds of four bombs from its slots, following one of
 * four patterns. It pauses FireWaitTime between rounds. It is destroyed with a sound when
 * Worm.eatCaravan returns true.
 */
using UnityEngine;

public class EnemyCaravan : MonoBehaviour {

	public Transform[] BombSlots;
	public Animation animacja;
	public AudioClip DeathSound;
	private int combinationNumer;
	public GameObject BombTemplate;
	public int exp=500;
	private float speed = 12;
	private bool wait = true;
	private int fireIterator=0;
	private float FireRateTimer;
	private int[,] combinations = new int[4,4]{
			{0,1,2,3},
			{3,2,1,0},
			{0,0,0,0},
			{3,3,3,3},
	};
	private float FireRateTime=0.15f;
	private float FireWaitTime=0.5f;

	private void createBomb(int inSlot){

		GameObject bomba = Instantiate (BombTemplate) as GameObject;
		bomba.transform.parent=BombSlots[inSlot];
		bomba.transform.localPosition=Vector3.zero;
		bomba.transform.localRotation=Quaternion.identity;
		// Parenting and then unparenting gives the bomb the slot's world pose without making it
		// follow the caravan.
		bomba.transform.parent=null;
		bomba.SetActive(true);
		bomba.animation.Play();
	}

	void Update () {
		transform.position+=new Vector3(Worm.currentTurnSpeed*Time.deltaTime,0,(speed - Worm.currentSpeed)*Time.deltaTime);

		if(gameObject.transform.position.z<40){ 

			FireRateTimer-=Time.deltaTime;
			if (FireRateTimer<0){
				if (wait){
					wait=false;
					// Casting truncates 0 to 3.9 to row 0 through 3. A roll of 2.7 picks row 2,
					// which fires every bomb from slot 0.
					combinationNumer=(int)RandomNumber.Float(0,3.9f);
					Debug.Log("losowanie : "+combinationNumer);
					FireRateTimer=0;
				}else{
					if (fireIterator<4){
 						// Bombs within one round come 0.1 to 0.2 seconds apart.
 						FireRateTimer=RandomNumber.Float(0.1f,0.2f);
						animacja.Play();

						createBomb(combinations[combinationNumer,fireIterator]);
						fireIterator++;
					}else{
						fireIterator=0;
						FireRateTimer=FireWaitTime;
						wait=true;
					}
				}
			}
			
			if (Worm.eatCaravan(this)){
				EtiquetteManager.PlaySound(DeathSound);
				Destroy(gameObject);
			}
		}
	}
}
