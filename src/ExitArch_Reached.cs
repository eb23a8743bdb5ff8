/*
 * Shows a success message when the player comes within range of this object and loads FinalDialog
 * on Continue. There is no stone requirement. Update raises the flag, and OnGUI draws the message
 * and performs the load using the loader cached in Start.
 */
using UnityEngine;
[System.Serializable]
public class ExitArch_Reached : MonoBehaviour
{
    public GUISkin customSkin;
    GameObject player;
    GameObject loadLevelSync;
    LoadLevelWithProgressBar loadLevelSyncScript;
    public float pickupDistance = 5f;
    bool showMessage;

    public void Start()
    {
        player = GameObject.FindWithTag("Player");
        loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
        loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
    }

    //Check Distance from Player
    public void Update()
    {
        try
        {
            float distance = Vector3.Distance(player.transform.position, transform.position);
            // At the default range of 5, a distance of exactly 5 does not trigger the message.
            if (distance < pickupDistance)
            {
                showMessage = true;
            }
        }
        catch (System.Exception) { }
    }
    public void OnGUI()
    {
        if (showMessage)
        {
            GUI.skin = customSkin;
            float y = Screen.height - 140;
            float x = Screen.width/3.5f;
            var w = 450;
            var h = 120;
            string msgText = "You crossed the desert!";
            GUI.Box(new Rect(x, y - 10, w + 10, h), string.Empty);
            GUI.Label(new Rect(x+10, y, w, 100), msgText);

            if (GUI.Button(new Rect(x+w-h+10, y+70, h, 40), "Continue"))
            {
                // The inventory is looked up by tag when the button is pressed rather than cached
                // in Start, so the search runs once per press.
                GameObject inventory = GameObject.FindWithTag("INVENTORY");
                inventory.SendMessage("DestroyMobileControls", SendMessageOptions.DontRequireReceiver);
                showMessage = false;
                loadLevelSyncScript.SetProgressBar(true);
                loadLevelSyncScript.LoadLevel("FinalDialog");
            }

        }
    }
}
