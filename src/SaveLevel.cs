/*
 * Wipes all saved preferences, then stores this scene's name as CurrentLevel for MainMenu's
 * Continue button.
 */
using UnityEngine;

public class SaveLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("CurrentLevel",Application.loadedLevelName);			
		PlayerPrefs.Save();

	}

}
