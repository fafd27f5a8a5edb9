/*
 * A lava patch of random size scrolls toward the worm. On the first frame it passes z 0.5, it
 * checks once whether the worm's x lies within its width. If so, it reports to Worm.EatLava and
 * plays a sound.
 */
using UnityEngine;

public class LavaHole : MonoBehaviour
{
	public AudioClip DeathSound;
	private bool used=false;
	public int dmg=300;
	public int maxSize=30;
	public int minSize=10;  
	private float size=20;
	// Use this for initialization
	void Awake () 
	{	
		size=RandomNumber.Float(minSize, maxSize);
		transform.localScale=new Vector3(size, size/2, 1);
	}
	
	void Start () 
	{	
		transform.position+=30 * Vector3.forward;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0, -Worm.currentSpeed*Time.deltaTime);
		if(transform.position.z<0.5f)
		{		
			if(!used) 
			{								
				// The hit half-width is size/2.22; for example, size 20 gives about 9 units either
				// side of x = 0.
				if(Mathf.Abs(transform.position.x)<size/2.22f) 
				{
					Worm.EatLava(this);	
					EtiquetteManager.PlaySound(DeathSound);
				}
			}
			// Set whether or not the worm was hit, so the check happens on one frame only.
			used=true;
		}	
	}			
}
