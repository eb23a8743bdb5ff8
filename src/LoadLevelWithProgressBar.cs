/*
 * Draws a loading box and a pause menu with the immediate-mode GUI. Other scripts switch them on
 * through SetProgressBar and ShowPauseMenu. The menu's buttons either leave for MainMenu or tell
 * the inventory to resume.
 */
using UnityEngine;

public class LoadLevelWithProgressBar : MonoBehaviour
{
    public GUISkin customSkin;

	//For progress bar
	private bool showProgressBar;
	private bool showPauseMenu;
	private GameObject inventory;
	
	// Use this for initialization
	void Start()
	{
		
		inventory = GameObject.FindWithTag ("INVENTORY");
			
	}
	
	//Level to load
	public void LoadLevel(string level)
	{
		/*LOAD ASYNC LEVEL*/
		AsyncOperation async = Application.LoadLevelAsync(level);
		
		/*IS DONE?*/
		if(async.isDone)
			showProgressBar = false;
	}
	
	public void SetProgressBar(bool val)
	{
		showProgressBar = val;
	}
	
	void OnGUI()
	{

        GUI.skin = customSkin;

		// Both boxes are 300 wide. They start 100 px left of the horizontal centre and 100 px
		// above the vertical centre.
		int centeredGUIWidth = Screen.width/2;
		int centeredGUIHeight = Screen.height/2-100;
		if (showProgressBar==true)
		{
			GUI.Box(new Rect(centeredGUIWidth - 100, centeredGUIHeight ,300,80), string.Empty);
			GUI.Label(new Rect(centeredGUIWidth +20,centeredGUIHeight+20,200,50), "Loading ...");			
		}
		
		
		//Show pause menu
		if (showPauseMenu == true)
		{			
			GUI.Box(new Rect( centeredGUIWidth - 100, centeredGUIHeight-50,300,300), string.Empty);			
			
			if (GUI.Button(new Rect (centeredGUIWidth+10, centeredGUIHeight +20,100,60), "Exit"))
			{
				SetProgressBar(true);
				LoadLevel("MainMenu");
			}
			
			// Resume goes through the inventory's setShowPauseMenu, which clears its flag and
			// restores time. The inventory then hides this menu on its next GUI pass.
			if (GUI.Button(new Rect (centeredGUIWidth+10, centeredGUIHeight +120,100,60), "Resume"))
				inventory.SendMessage("setShowPauseMenu",0,SendMessageOptions.DontRequireReceiver);
				
			
		}
	}
	
	public void ShowPauseMenu (bool val)
	{
		showPauseMenu = val;
	}
	
}
