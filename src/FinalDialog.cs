/*
 * Plays the closing eleven-line conversation in the same way. dialogCounter picks the text, the
 * chief and player animations, and what a Continue press does. Presses switch scene cameras and
 * spawn the tornado, rain and fire prefabs at the positions of three tagged marker objects. The
 * final press loads the main menu through the loader cached in Start. There is no skip button
 * here, and past index 10 the failed lookup is caught, so nothing more is drawn.
 */
using UnityEngine;

[System.Serializable]
public class FinalDialog : MonoBehaviour {
	public GUISkin customSkin;	
	/// <summary>
	/// Spawned at the ElementsLocationFire marker on five separate presses, at counters 4, 6, 7, 8
	/// and 9, with a new instance each time.
	/// </summary>
	public Transform FirePrefab;
	public Transform TornadoPrefab;
	public Transform RainPrefab;
	/// <summary>
	/// Index into the 11-entry dialog array, 0 through 10, raised by one per Continue press.
	/// </summary>
	private int dialogCounter = 0;	

	private GameObject loadLevelSync;
	private LoadLevelWithProgressBar loadLevelSyncScript;

	// Use this for initialization
	void Start () {	
		loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
		// The final Continue press relies on this loader, so a LOADLEVELSYNC object with this
		// component must exist when Start runs.
		loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
	}	
	
	void OnGUI ()
	{

		GameObject ork = GameObject.FindWithTag("OrkChief");
		GameObject player = GameObject.FindWithTag("Player");

		// Marker objects whose position and rotation are used as spawn points. They are looked up
		// by tag on every GUI call.
		GameObject elementsLocationTornado = GameObject.FindWithTag("ElementsLocationTornado");
		GameObject elementsLocationRain = GameObject.FindWithTag("ElementsLocationRain");
		GameObject elementsLocationFire = GameObject.FindWithTag("ElementsLocationFire");

		//dialog events for various dialog counter conditions!
		if (dialogCounter == 0 || dialogCounter == 1 || dialogCounter == 2 || dialogCounter == 3) {
			ork.gameObject.SendMessage("Animation_Cheer",SendMessageOptions.DontRequireReceiver);
			if(dialogCounter == 2)
				player.gameObject.SendMessage("Animation_Idle", SendMessageOptions.DontRequireReceiver);
		}
		
		if (dialogCounter == 4 || dialogCounter == 5) {
			// The chief gets Animation_Cheer for every counter from 0 to 10. In this range it
			// follows Animation_StopPray.
			ork.gameObject.SendMessage("Animation_StopPray",SendMessageOptions.DontRequireReceiver);
			ork.gameObject.SendMessage("Animation_Cheer",SendMessageOptions.DontRequireReceiver);
		}
		
		if (dialogCounter == 6 || dialogCounter == 7 || dialogCounter == 8 || dialogCounter == 9 || dialogCounter == 10) {
			ork.gameObject.SendMessage("Animation_Cheer",SendMessageOptions.DontRequireReceiver);
			if(dialogCounter == 6)
				player.gameObject.SendMessage("PlayAnimation_Punch", SendMessageOptions.DontRequireReceiver);
		}
		
		GUI.skin = customSkin;
		


		//Chief Gurlant's dialog!
		string[] dialog = new string[]{
			"Great Work Olic! I now posses 10 Earth Diamonds. " 
			, "I now control the 4 elements! Water, Air, Dust and Fire"
			,"What do you plan to do, Chief Gurlant?"         
			,"Dust and Winds to cause tornados!"
			,"Water to cause floods of rain!" 
			,"Fire to cause explosions!" 
			,"We can now conquer the Abidon world! " 
			,"Long live the spirits of our ancestors!"
			,"Long live the Orks!" 
			,"Long live the Rough Goats Clan!"
			,"This story will continue...GRRRRRRR!!!"												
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
			float posX = Screen.width/3.5f;
			
			int boxsize_width = 450;
			// The Continue button's right edge lines up with the box. It spans posX+340 to
			// posX+460 and sits from Screen.height-70 down to Screen.height-30, the bottom of the
			// box.
			int boxsize_height = 120;					
			GUI.Box(new Rect(posX,posY-10,boxsize_width+10,boxsize_height), string.Empty);
			GUI.Label(new Rect(posX+10,posY,boxsize_width,boxsize_height-20), text);		
			
			
			//let's display an OK button to continue to the next dialog !	
			if (GUI.Button (new Rect (posX+boxsize_width-boxsize_height+10,posY+70,boxsize_height,40), "Continue")) 
			{
				if(dialogCounter==0)
					camera_gurlant_front.GetComponent<Camera>().enabled = true;
				
				if(dialogCounter==1)
				{
					camera_gurlant_front.GetComponent<Camera>().enabled = false;
					camera_olic_front.GetComponent<Camera>().enabled = true;
				}
				
				// Pressing on index 2 spawns the tornado just as index 3, the tornado line, comes
				// up. Rain and the first fire follow the same one-step offset.
				if(dialogCounter==2) {
					camera_gurlant_front.GetComponent<Camera>().enabled = true;
					camera_olic_front.GetComponent<Camera>().enabled = false;

					// This script never removes the spawned instance.
					Instantiate(TornadoPrefab, elementsLocationTornado.transform.position, elementsLocationTornado.transform.rotation);

				}
				
				if(dialogCounter==3) {
					camera_gurlant_front.GetComponent<Camera>().enabled = false;
					camera_gurlant_face.GetComponent<Camera>().enabled = true;	
					camera_olic_front.GetComponent<Camera>().enabled = false;

					Instantiate(RainPrefab, elementsLocationRain.transform.position, elementsLocationRain.transform.rotation);

				}
				
				if(dialogCounter==4)
				{
					camera_gurlant_front.GetComponent<Camera>().enabled = false;
					camera_gurlant_face.GetComponent<Camera>().enabled = true;			
					camera_olic_front.GetComponent<Camera>().enabled = false;

					Instantiate(FirePrefab, elementsLocationFire.transform.position, elementsLocationFire.transform.rotation);

				}
				
				if(dialogCounter==5)
				{
					camera_gurlant_front.GetComponent<Camera>().enabled = false;
					camera_olic_top.GetComponent<Camera>().enabled = true;
					
				}
				
				if(dialogCounter==6)
				{
					// Fires from here through index 9 pile up at the same marker pose, so five
					// fire instances exist by the time the final line shows.
					Instantiate(FirePrefab, elementsLocationFire.transform.position, elementsLocationFire.transform.rotation);
					camera_gurlant_front.GetComponent<Camera>().enabled = true;
					camera_olic_top.GetComponent<Camera>().enabled = false;
				}

				if(dialogCounter==7)
				{
					Instantiate(FirePrefab, elementsLocationFire.transform.position, elementsLocationFire.transform.rotation);
				}

				if(dialogCounter==8)
				{
					Instantiate(FirePrefab, elementsLocationFire.transform.position, elementsLocationFire.transform.rotation);
				}

				if(dialogCounter==9)
				{
					Instantiate(FirePrefab, elementsLocationFire.transform.position, elementsLocationFire.transform.rotation);
				}
				
				// Only the final line's press leaves the scene, and the progress bar is turned on
				// before the load call.
				if(dialogCounter==10)
				{
					loadLevelSyncScript.SetProgressBar(true);
					loadLevelSyncScript.LoadLevel("MainMenu");
				}
				
				
				
				dialogCounter += 1;
			}
		} catch (System.Exception) { }
		
	}
}
