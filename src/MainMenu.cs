/*
 * Main menu drawn with OnGUI. Image buttons, placed relative to Offset_x and Offset_y, start a new
 * game, continue from the saved level, open an external page or show credits. The first two load
 * through the loader on the LOADLEVELSYNC object.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GUISkin customSkin;


	public Texture Continue;
	public Texture Credits;
	public Texture Logo;
	public Texture MoreApps;
	public Texture NewGame;
	public int Offset_x;
	public int Offset_y;
	public int GUISize = 250;	

	private GameObject loadLevelSync;
	private LoadLevelWithProgressBar loadLevelSyncScript;



	// Use this for initialization
	void Start () {

		loadLevelSync = GameObject.FindWithTag ("LOADLEVELSYNC");
		loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
		// Restores normal time. The in-game pause menu and the stones-collected check set
		// timeScale to 0 before loading another scene.
		Time.timeScale = 1;
	}
	
	void OnGUI () {

		GUI.skin = customSkin;
		GUI.DrawTexture(new Rect(Offset_x-80,Offset_y-40, GUISize+700, GUISize), Logo);
		//New game
		if (GUI.Button(new Rect(120+Offset_x,125+Offset_y,GUISize,GUISize),NewGame) )
		{
	        loadLevelSyncScript.SetProgressBar(true);
            loadLevelSyncScript.LoadLevel( "Intro");



		}
		//Continue
		if (GUI.Button(new Rect(120+Offset_x,250+Offset_y,GUISize,GUISize),Continue))
		{
			loadLevelSyncScript.SetProgressBar(true);
			// SaveLevel writes CurrentLevel. Without that key, Continue behaves like New Game.
			if(PlayerPrefs.HasKey("CurrentLevel"))
				loadLevelSyncScript.LoadLevel(PlayerPrefs.GetString("CurrentLevel"));
			else
				loadLevelSyncScript.LoadLevel("Intro");

		}


		// More Apps
		if (GUI.Button(new Rect(750+Offset_x,360+Offset_y,GUISize-10,150),MoreApps) )
		{

			Application.OpenURL("http://www.studio.example/products.htm");

		}
		
		
		if (GUI.Button(new Rect(765+Offset_x,500+Offset_y,GUISize-40,100),Credits)) 
		{
			Application.LoadLevel("Credits");
		}
		
		
	}

}
