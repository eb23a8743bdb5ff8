/*
 * A simpler main menu at fixed positions. New Game loads Intro through the shared loader, Continue
 * and More Apps open external pages, and Credits loads its scene directly.
 */
using UnityEngine;

public class MainMenu_New : MonoBehaviour {
	public GUISkin customSkin;
	
	
	public Texture Continue;
	public Texture Credits;
	public Texture MoreApps;
	public Texture NewGame;

	private GameObject loadLevelSync;
	private LoadLevelWithProgressBar loadLevelSyncScript;
	
	// Use this for initialization
	void Start () {
        loadLevelSync = GameObject.FindWithTag ("LOADLEVELSYNC");
        loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
		
		// Resets time in case the game left it frozen.
		Time.timeScale = 1;

	}
	
	void OnGUI () {
		
		GUI.skin = customSkin;
		// The left buttons sit at y 170 and 270. The right-hand buttons sit at y 340 and 420 and
		// follow the screen's right edge.
		int offsetY=170;
		int offsetYY=offsetY+100;
		int offsetYYY=offsetYY+100;
		int offsetYYYY=offsetYYY+50;
		//New game
		if (GUI.Button(new Rect(30,offsetY,200,77),NewGame) )
		{
	        loadLevelSyncScript.SetProgressBar(true);
            loadLevelSyncScript.LoadLevel( "Intro");

		}
		//Continue
		if (GUI.Button(new Rect(30,offsetYY,200,77),Continue))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
			
		}
		
		// More Apps
		if (GUI.Button(new Rect(Screen.width-240,offsetYYY-30,173,70),MoreApps) )
		{
			
			Application.OpenURL("http://www.studio.example");
			
		}
		
		
		// Loaded synchronously, without the progress box.
		if (GUI.Button(new Rect(Screen.width-240,offsetYYYY,173,70),Credits)) 
		{
			Application.LoadLevel("Credits");
		}
		
		
	}
	
}
