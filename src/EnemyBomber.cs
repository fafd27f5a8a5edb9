/*
 * Enemy that moves with the world and drops a copy of BombTemplate 6 units ahead, at a random x
 * offset. It drops one whenever FireTimer, reduced by Worm.deltaDistance, falls below zero.
 */
using UnityEngine;

public class EnemyBomber : MonoBehaviour {

	public float speed;
	public float FireRate;
	public float FireTimer;
	public float FireSpreed;
	public int exp=10;
	public GameObject BombTemplate;
	float distance = 100.0f;

	
	void Update () {
		
		transform.position += new Vector3 (Worm.currentTurnSpeed * Time.deltaTime, 0, (speed - Worm.currentSpeed) * Time.deltaTime);
		FireTimer-=Worm.deltaDistance;
		if (FireTimer<0){
			
			float tmp=RandomNumber.Float (-FireSpreed,FireSpreed);
			GameObject bomba = Instantiate (BombTemplate, transform.position+new Vector3(tmp,0,6), BombTemplate.transform.rotation) as GameObject;		
			bomba.transform.parent=null;
			bomba.SetActive(true);
			// tmp/FireSpreed lies between -1 and 1, so a FireRate of 5 sets the next interval
			// between 4 and 6.
			FireTimer=FireRate+tmp/FireSpreed;
		}
		FOV();
	}
	
	
	public float b=-7;
	void FOV(){
		if(transform.position.z<FovDestroyer.a * Mathf.Abs(transform.position.x) + b ){
			Destroy(gameObject);
			transform.position=new Vector3(0,0,100);
		}
	}
	
}
