/*
 * Draws a full-screen credits image with a closing message and an Exit button. The button loads
 * MainMenu through the loader cached in Start.
 */
using UnityEngine;
[System.Serializable]
public class GameOver : MonoBehaviour
{
    GameObject loadLevelSync;
    LoadLevelWithProgressBar loadLevelSyncScript;
    public GUISkin customSkin;
    public Texture Credits;


    public void Start()
    {
        loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
        loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
    }

    public void OnGUI()
    {
        GUI.skin = customSkin;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Credits);
        double w = 150;
        double h = 50;
        // Screen.width / 2 is integer division before widening, so a width of 1025 gives 512. The
        // label's left edge therefore starts at the screen's centre.
        double x = Screen.width / 2;
        double y = Screen.height / 2;

        GUI.Label(new Rect((float)x, (float)y, 500, 60), "This story will continue . . .");

        if (GUI.Button(new Rect((float)x, (float)(y+50), (float)w, (float)h), "Exit"))
        {
            loadLevelSyncScript.SetProgressBar(true);
            loadLevelSyncScript.LoadLevel("MainMenu");

        }
    }
}
