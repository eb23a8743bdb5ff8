/*
 * Shows a warning message once the player is within range of this object and holds nine or more
 * magic stones. When Continue is pressed, it loads DesertCrossing. Start caches the player,
 * inventory and loader found by tag. Update raises the showMessage flag, and OnGUI reads it on
 * every GUI pass and performs the load.
 */
using UnityEngine;
[System.Serializable]
public class ExitGate_Reached : MonoBehaviour
{
    public GUISkin customSkin;
    GameObject player;
    GameObject inventory;
    GameObject loadLevelSync;
    LoadLevelWithProgressBar loadLevelSyncScript;
    public float pickupDistance = 15f;
    bool showMessage;

    public void Start()
    {
        player = GameObject.FindWithTag("Player");
        inventory = GameObject.FindWithTag("INVENTORY");
        loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
        loadLevelSyncScript= (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
    }
    public void Update()
    {
        try
        {
            float distance = Vector3.Distance(player.transform.position, transform.position);
            // The range check is strict, so at the default range of 15 a distance of exactly 15
            // does not count.
            if (distance < pickupDistance)
            {
                Player_Inventory inventoryScript = (Player_Inventory)inventory.GetComponent(typeof(Player_Inventory));

                int numMagicStones = inventoryScript.getNumberOfMagicStones();
                // Once set, the flag stays true even if the player walks away; only the Continue
                // button clears it.
                if (numMagicStones >= 9) showMessage= true;
            }
        }catch (System.Exception){}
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
            string msgText = "You must now cross the desert. Keep your self hydrated or you will die.";
            GUI.Box(new Rect(x, y - 10, w + 10, h), string.Empty);
            GUI.Label(new Rect(x+10, y, w, 100), msgText);
            // The button's right and bottom edges match the box: with x 400 and y 660, the button
            // spans 740 to 860 across and 730 to 770 down.
            if (GUI.Button(new Rect(x+w-h+10, y+70, h, 40), "Continue"))
            {
                inventory.SendMessage("DestroyMobileControls", SendMessageOptions.DontRequireReceiver);
                showMessage = false;
                loadLevelSyncScript.SetProgressBar(true);
                loadLevelSyncScript.LoadLevel("DesertCrossing");
            }

        }
    }
}
