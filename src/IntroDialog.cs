/*
 * Runs the intro conversation between Olic and Gurlant as a paged caption. dialogCounter is the
 * only state: each GUI pass picks animations for both characters from it and draws the line it
 * indexes. A Continue click switches scene cameras for the next line and advances the counter, and
 * the last line loads OrkForest. Main Menu and Skip buttons leave at any point through the tagged
 * level loader, which Start must have found first.
 */
using UnityEngine;

public class IntroDialog : MonoBehaviour {

	public GUISkin customSkin;
	
	/// <summary>
	/// Index of the line shown, from 0 to 9; it goes up by one per Continue click and never goes
	/// back.
	/// </summary>
	private int dialogCounter = 0;
	private GameObject loadLevelSync;
	private LoadLevelWithProgressBar loadLevelSyncScript;
	
	public void Start(){
		loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
		loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
	}
	
	public void OnGUI(){
		// Both characters are looked up by tag on every GUI pass and must exist, since the
		// messages below are sent outside the try block.
		GameObject Gurlant = GameObject.FindWithTag ("OrkChief");
		GameObject Olic = GameObject.FindWithTag ("Player");
		
		if(dialogCounter == 0 || dialogCounter == 1 || dialogCounter == 2 || dialogCounter == 3){
			Gurlant.gameObject.SendMessage ("Animation_Idle", SendMessageOptions.DontRequireReceiver);
			if(dialogCounter == 2) Olic.gameObject.SendMessage ("Animation_Idle", SendMessageOptions.DontRequireReceiver);
		}
		
		if(dialogCounter == 4 || dialogCounter == 5){
			Gurlant.gameObject.SendMessage ("Animation_StopPray", SendMessageOptions.DontRequireReceiver);
			Gurlant.gameObject.SendMessage ("Animation_Salute", SendMessageOptions.DontRequireReceiver);
		}
		
		if(dialogCounter == 6 || dialogCounter == 7 || dialogCounter == 8 || dialogCounter == 9){
			Gurlant.gameObject.SendMessage ("Animation_Cheer", SendMessageOptions.DontRequireReceiver);
			if(dialogCounter == 6) Olic.gameObject.SendMessage ("PlayAnimation_Punch", SendMessageOptions.DontRequireReceiver);
		}
		
//		-----------------------------------------------------------------------------------------

		GUI.skin = customSkin;
//		--- Main Menu Button ----
		if (GUI.Button (new Rect (20, 5, 100, 40), "Main Menu")) {
			loadLevelSyncScript.SetProgressBar(true);
			loadLevelSyncScript.LoadLevel("MainMenu");
			
		}
//		--- Skip Button ----
		float xPos = Screen.width - 120;
		if (GUI.Button (new Rect (xPos, 5, 100, 40), "Skip")) {
			loadLevelSyncScript.SetProgressBar(true);
			loadLevelSyncScript.LoadLevel("OrkForest");
		}
		
		// The script array is rebuilt on every pass and holds the ten lines indexed by
		// dialogCounter.
		UnityScript.Lang.Array dialogArray = new UnityScript.Lang.Array();
		
		dialogArray[0] = "Olic! the spirits our ancestors have told me that in order to control the four elements of the Earth: Fire, Water, Air and Dust . . . ";
		dialogArray[1] = "I must posses 10 Earth Diamonds!";
		dialogArray[2] = "Where are the diamonds located, Chief Gurlant?";
		dialogArray[3] = "The diamond are scattered throughout the orks forest lands.";
		dialogArray[4] = "Find them! and bring them to me!";
		dialogArray[5] = "Take your three clubs. Kill anyone that stands in your way! Make me proud!";
		dialogArray[6] = "I will start the search first thing in the morning.";
		dialogArray[7] = "Long live the spirits of our ancestors!";
		dialogArray[8] = "Long live the Orks!";
		dialogArray[9] = "Long live the Rough Goats Clan!! GRRRRRRR!!!!";
		
		GameObject gurlantFront = GameObject.Find ("Camera_Gurlant_Front");
		GameObject gurlantBack = GameObject.Find ("Camera_Gurlant_Back");
		GameObject gurlantFace = GameObject.Find ("Camera_Gurlant_Face");
		GameObject olicFront = GameObject.Find ("Camera_Olic_Front");
		GameObject olicTop = GameObject.Find ("Camera_Olic_Top");
		
		// Any exception from this block is discarded, so the caption and Continue button are
		// simply not drawn on that pass.
		try{
			string message = (string)dialogArray[dialogCounter];
			float y = Screen.height - 140;
			float x = Screen.width / 3.5f;
			int w = 450;
			int h = 120;
			
			GUI.Box (new Rect (x, y-10, w+10, h), "");
			GUI.Label (new Rect (x+10, y, w, 100), message);
			
			// A click sets up the camera for the line about to appear. For example, at counter 1
			// it turns Gurlant's front camera off and Olic's front camera on, then the counter
			// becomes 2, so Olic's question is shown from his camera. Counters 7 and 8 keep the
			// current cameras.
			if(GUI.Button(new Rect(x+w-h+10,y+70,h,40),"Continue")){
				if(dialogCounter == 0) gurlantFront.GetComponent<Camera>().enabled = true;
				if(dialogCounter == 1) {
					gurlantFront.GetComponent<Camera>().enabled = false;
					olicFront.GetComponent<Camera>().enabled = true;
				}
				if(dialogCounter == 2) {
					gurlantFront.GetComponent<Camera>().enabled = true;
					olicFront.GetComponent<Camera>().enabled = false;
				}
				if(dialogCounter == 3) {
					gurlantFront.GetComponent<Camera>().enabled = true;
					gurlantFace.GetComponent<Camera>().enabled = false;
					olicFront.GetComponent<Camera>().enabled = false;
				}
				if(dialogCounter == 4) {
					gurlantFront.GetComponent<Camera>().enabled = false;
					gurlantFace.GetComponent<Camera>().enabled = true;
					olicFront.GetComponent<Camera>().enabled = false;
				}
				if(dialogCounter == 5) {
					gurlantFront.GetComponent<Camera>().enabled = false;
					olicTop.GetComponent<Camera>().enabled = true;
				}
				if(dialogCounter == 6) {
					gurlantFront.GetComponent<Camera>().enabled = true;
					olicTop.GetComponent<Camera>().enabled = false;
				}
				// Clicking on the final line loads the forest scene, and the counter still goes up
				// afterwards.
				if(dialogCounter == 9) {
					loadLevelSyncScript.SetProgressBar(true);
					loadLevelSyncScript.LoadLevel("OrkForest");
				}
				dialogCounter ++;
			}
		}catch(System.Exception){}
	}

	
}
