/*
 * Starts the ambush cutscene: on start it finds the player and two thieves by name and triggers
 * their fight animations. Each GUI pass then draws a story caption with a Continue button, which
 * loads the GameOver scene through the tagged level loader.
 */
using UnityEngine;

public class Ambush_Scene_Dialog : MonoBehaviour {

	public GUISkin customSkin;
	
	private GameObject olic;
	private GameObject thief1;
	private GameObject thief2;
	
	private GameObject loadLevelSync;
	private LoadLevelWithProgressBar loadLevelSyncScript;
	
	public void Start(){
				// Sets time to normal speed, because the thieves' fight sequence waits with
				// WaitForSeconds, which runs on scaled time.
				Time.timeScale = 1;
		olic = GameObject.FindGameObjectWithTag("Player");
		thief1 = GameObject.Find("Thief1");
		thief2 = GameObject.Find("Thief2");
		
		olic.SendMessage("Animation_Fight_Die_Squence",SendMessageOptions.DontRequireReceiver);
		thief1.SendMessage("Animation_Fight_Sequence",SendMessageOptions.DontRequireReceiver);
		thief2.SendMessage("Animation_Fight_Sequence",SendMessageOptions.DontRequireReceiver);
		
		loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
		loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
	}
	
	public void OnGUI(){
		GUI.skin = customSkin;
		string StoryLine = "While Olic was on his way to hand over the 10 earth diamonds to Gurlant. Human thief’s ambush and capture him.";
		float y = Screen.height - 140;
		float x = Screen.width / 3.5f;
		int w = 450;
		int h = 120;
		
		GUI.Box (new Rect (x, y-10, w+10, h), "");
		GUI.Label (new Rect (x+10, y, w, 100), StoryLine);
		
		
		// The button's right edge is x+340+120 = x+460, flush with the right edge of the box,
		// which is w+10 wide.
		if(GUI.Button(new Rect(x+w-h+10,y+70,h,40),"Continue")){
			loadLevelSyncScript.SetProgressBar(true);
			loadLevelSyncScript.LoadLevel("GameOver");
		}
	}
}
