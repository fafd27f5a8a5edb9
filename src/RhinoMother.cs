/*
 * On its first Update it lines up a random number of rhinos 40 units ahead, at half its own x,
 * then destroys itself.
 */
using UnityEngine;

public class RhinoMother : MonoBehaviour
{
	public GameObject rhino;
	private bool flag=true;
	public int MinRhinos=2;
	public int MaxRhinos=4;
	void Update ()
	{
		if(flag) 
		{
			// The cast floors the float: bounds 2 and 4.9 give 2, 3 or 4 rhinos.
			int count=(int)RandomNumber.Float(MinRhinos, MaxRhinos+0.9f);
			Line(rhino, new Vector3(transform.position.x/2, 0, transform.position.z+40), count);
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// The template becomes the first rhino, and each later one is cloned from the one just placed,
	/// 5 units further in x with random z.
	/// </summary>
	static void Line(GameObject rhino1, Vector3 position, int count)
	{
		if(count>0)
		{
			rhino1.transform.parent=null;
			rhino1.transform.position=position;			
			rhino1.SetActive(true);
			if(count>1) 
			{ 
				GameObject nextRhino=Instantiate(rhino1.gameObject) as GameObject;
				Line(nextRhino, position+new Vector3(5, 0, RandomNumber.Float(-9,9)), count-1);
			}
		}
	}
}
