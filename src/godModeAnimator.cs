/*
 * Shows this object's renderer only while god mode is on, and scrolls its texture offset each
 * frame.
 */
using UnityEngine;

public class godModeAnimator : MonoBehaviour {



	void Awake() {
	}
	
	void Update () {
		if (Skills.SkillGodMode) {
			renderer.enabled=true;
			renderer.material.mainTextureOffset +=new Vector2(0.7f*Time.deltaTime,2*Time.deltaTime);

		} else 
			renderer.enabled=false;


	}
}
