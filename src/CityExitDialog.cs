/*
 * Runs a ten-line cutscene conversation that is redrawn on every GUI call. dialogCounter picks the
 * text, the animations sent to the chief and the player, and which scene cameras a Continue press
 * switches. Start must run first, because it caches the level loader found by tag. The Skip button
 * and the last Continue press both use that loader to load the dungeon level. When the counter
 * passes the last line, the array lookup throws, and the catch below stops the box from being
 * drawn.
 */
using UnityEngine;

[System.Serializable]
public class CityExitDialog : MonoBehaviour {
	public GUISkin customSkin;	
	/// <summary>
	/// Index of the current dialog line, 0 through 9. It only ever goes up, by one per Continue
	/// press.
	/// </summary>
	private int dialogCounter = 0;	

	private GameObject loadLevelSync;
	private LoadLevelWithProgressBar loadLevelSyncScript;

	// Use this for initialization
	void Start () {	
		loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
		// An object tagged LOADLEVELSYNC must exist when Start runs, or this line throws and both
		// level loads below have no loader.
		loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
	}	

	void OnGUI ()
	{

		GameObject ork = GameObject.FindWithTag("OrkChief");
		GameObject player = GameObject.FindWithTag("Player");


		//dialog events for various dialog counter conditions!
		if (dialogCounter == 0 || dialogCounter == 1 || dialogCounter == 2 || dialogCounter == 3) {
			// These messages are sent again on every GUI call while the counter is in a range.
			// DontRequireReceiver keeps a missing handler from raising an error.
			ork.gameObject.SendMessage("Animation_Pray",SendMessageOptions.DontRequireReceiver);
			// Idle is sent to the player only while index 2, Olic's reply, is on screen.
			if(dialogCounter == 2)
				player.gameObject.SendMessage("Animation_Idle", SendMessageOptions.DontRequireReceiver);
		}

		if (dialogCounter == 4 || dialogCounter == 5) {
			ork.gameObject.SendMessage("Animation_StopPray",SendMessageOptions.DontRequireReceiver);
			ork.gameObject.SendMessage("Animation_Salute",SendMessageOptions.DontRequireReceiver);
		}

		if (dialogCounter == 6 || dialogCounter == 7 || dialogCounter == 8 || dialogCounter == 9) {
			ork.gameObject.SendMessage("Animation_Cheer",SendMessageOptions.DontRequireReceiver);
			// Punch plays during index 6, Olic's answer to the chief's orders.
			if(dialogCounter == 6)
				player.gameObject.SendMessage("PlayAnimation_Punch", SendMessageOptions.DontRequireReceiver);
		}




		GUI.skin = customSkin;

		//skip button for debugging purposes!
		float skipButtonPosX = Screen.width-120;
		// Skip uses the same two loader calls as the last Continue press, so the debug path and
		// the normal path end the same way.
		if (GUI.Button (new Rect (skipButtonPosX,5,100,40), "Skip")) {
			loadLevelSyncScript.SetProgressBar(true);
			loadLevelSyncScript.LoadLevel("dungeon_level");
		}



		//Chief Gurlant's dialog!
		string[] dialog = new string[]{
			"Spirits our ancestor! allow my son Olic to listen to my words." 
			, "Olic! Olic! arise from your city prison and escape the cursed land that is holding you captive." 
			,"Father! Chieftain Gurlant! is that you?  What must I do?"         
			,"First escape the Dungeon. When you reach the exit. I will send you my pet green raven, He will show you where the Earth Diamons are located. Follow him!"
			,"Recover the Earth Diamonds. Flee the city. " 
			,"Kill any human guards that you encounter. Make me proud!" 
			,"I will do as you command!" 
			,"Long live the spirits of our ancestors!"
			,"Long live the Orks!" 
			,"Long live the Rough Goats Clan!! GRRRRRRR!!!!"												
		}; 

		//Camera pre-requisite preperation. Enable and disable as necessary
		GameObject camera_gurlant_front = GameObject.Find ("Camera_Gurlant_Front");
		GameObject camera_gurlant_back = GameObject.Find ("Camera_Gurlant_Back");
		GameObject camera_gurlant_face = GameObject.Find ("Camera_Gurlant_Face");
		GameObject camera_olic_front = GameObject.Find ("Camera_Olic_Front");
		GameObject camera_olic_top = GameObject.Find ("Camera_Olic_Top");


		//let's print the text on the screen
		try {	
			string text = dialog[dialogCounter];
			float posY = Screen.height-140;
			// The box starts at a fixed fraction of the screen width. On a 1400-wide screen posX
			// is 400, so the 460-wide box spans 400 to 860.
			float posX = Screen.width/3.5f;
			
			int boxsize_width = 450;
			int boxsize_height = 120;					
			GUI.Box(new Rect(posX,posY-10,boxsize_width+10,boxsize_height), string.Empty);
			GUI.Label(new Rect(posX+10,posY,boxsize_width,boxsize_height-20), text);		
			
			
			//let's display an OK button to continue to the next dialog !	
			if (GUI.Button (new Rect (posX+boxsize_width-boxsize_height+10,posY+70,boxsize_height,40), "Continue")) 
			{
				// Each press sets the cameras for the line about to appear. For example, pressing
				// on index 1 turns off the chief's front camera and turns on Olic's front camera
				// for his reply at index 2.
				if(dialogCounter==0)
					camera_gurlant_front.GetComponent<Camera>().enabled = true;

				if(dialogCounter==1)
				{
					camera_gurlant_front.GetComponent<Camera>().enabled = false;
					camera_olic_front.GetComponent<Camera>().enabled = true;
				}

				if(dialogCounter==2) {
					camera_gurlant_front.GetComponent<Camera>().enabled = true;
					camera_olic_front.GetComponent<Camera>().enabled = false;
				}

				if(dialogCounter==3) {
					camera_gurlant_front.GetComponent<Camera>().enabled = true;
					camera_gurlant_face.GetComponent<Camera>().enabled = false;	
					camera_olic_front.GetComponent<Camera>().enabled = false;
				}

				if(dialogCounter==4)
				{
					camera_gurlant_front.GetComponent<Camera>().enabled = false;
					camera_gurlant_face.GetComponent<Camera>().enabled = true;			
					camera_olic_front.GetComponent<Camera>().enabled = false;
				}

				if(dialogCounter==5)
				{
					camera_gurlant_front.GetComponent<Camera>().enabled = false;
					camera_olic_top.GetComponent<Camera>().enabled = true;

				}
				
				if(dialogCounter==6)
				{
					camera_gurlant_front.GetComponent<Camera>().enabled = true;
					camera_olic_top.GetComponent<Camera>().enabled = false;
				}

				// The load starts on the last line, and the counter still goes up below. The next
				// GUI call therefore finds no line to draw.
				if(dialogCounter==9)
				{
					loadLevelSyncScript.SetProgressBar(true);
					loadLevelSyncScript.LoadLevel("dungeon_level");
				}



				dialogCounter += 1;
			}
		} catch (System.Exception) { }

	}
}
