/*
 * Draws the credits texture over the whole screen, shifted by the inspector offsets, with an image
 * button that returns to the main menu.
 */
using UnityEngine;


[System.Serializable]
public class Credits : MonoBehaviour {
	public GUISkin customSkin;
	public Texture fn;
	public Texture WelneVoLogo;
	public Texture Back;
	public int Offset_x;
	public int Offset_y;
	public int GUISize;




	void OnGUI ()
	{
		
		GUI.skin = customSkin;
		GUI.DrawTexture(new Rect (Offset_x, Offset_y, Screen.width, Screen.height), fn);
		if (GUI.Button (new Rect ((Screen.width)-200,Offset_y,GUISize+180,GUISize+180), Back))
			Application.LoadLevel ("MainMenu");
	}
}
