/*
 * Detaches both emitters and places them at the static BossPosition. It plays Sound1 on the first
 * frame and stops emission on the second, while the object keeps moving back at 20 units per
 * second. A full-screen button then shows "Loading..." and returns to Menu.
 */
using UnityEngine;

public class EndCredits : MonoBehaviour {

	public AudioClip Sound1;
	public ParticleEmitter Particle1;
	public ParticleEmitter Particle2;
	private Rect fullScreen;
	public GUISkin guiSkin;
	private int step;
	public static Vector3 BossPosition=new Vector3(0,0,0);

	

	void Awake () {
		step=0;
		fullScreen.Set(0, 0, Display.main.renderingWidth, Display.main.renderingHeight);
		// The font scales with screen width: 480 pixels gives size 20, and 960 gives size 40.
		guiSkin.button.fontSize = (int)(20 * fullScreen.width / 480);
		Particle1.gameObject.transform.parent=null;
		Particle2.gameObject.transform.parent=null;
		Particle1.gameObject.transform.position=BossPosition;
		Particle2.gameObject.transform.position=BossPosition;
		Particle1.emit=true;
		Particle2.emit=true;
	}
	
	void Update () {
		transform.position+=Time.deltaTime*20*Vector3.back;
		
		switch(step){
		case 0:
			EtiquetteManager.PlaySound(Sound1);
			step=1;
			break;
		case 1:
			Particle1.emit=false;
			Particle2.emit=false;
			step=2;
			break;
		}
		
	}
	
	private void OnGUI(){
		GUI.skin=guiSkin;
		if (step==2 && GUI.Button (fullScreen, "Tap to exit to menu")) {
			step=3;			
		}
		if (step==3){
			GUI.Button (fullScreen, "Loading...");
			Application.LoadLevel("Menu");
		}
	}
}
