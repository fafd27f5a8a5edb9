/*
 * While the scream skill is active, pulls the object toward x = 0 at one unit per second and stops
 * within 0.5 of it.
 */
using UnityEngine;

public class ScreamReceiver : MonoBehaviour
{	
	void Update ()
	{
		if(Skills.SkillScream)
		{
		    if(transform.position.x<-0.5f){
		      transform.position+=new Vector3(1*Time.deltaTime, 0, 0);
		    }else if(transform.position.x>0.5f){			 	
		      transform.position-=new Vector3(1*Time.deltaTime, 0, 0);
		    }   
		}	
	}
}
