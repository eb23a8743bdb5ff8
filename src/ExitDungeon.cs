/*
 * Loads DesertCity as soon as the player comes within range of this object, with no message or
 * button. The endReached flag makes the load request happen at most once.
 */
using UnityEngine;
[System.Serializable]
public class ExitDungeon : MonoBehaviour
{
    public GUISkin customSkin;
    GameObject player;
    GameObject inventory;
    GameObject loadLevelSync;
    LoadLevelWithProgressBar loadLevelSyncScript;
    bool endReached;
    public float pickupDistance= 15f;

    public void Start()
    {
        player = GameObject.FindWithTag("Player");
        inventory = GameObject.FindWithTag("INVENTORY");
        loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
        loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));
    }
    public void Update()
    {
        if (!endReached)
        {
            float distance = Vector3.Distance(player.transform.position, transform.position);
            if (distance < pickupDistance)
            {
                if (!endReached)
                {
                    // The flag is set before the load calls so that later frames, while the scene
                    // is still loading, skip the distance check entirely.
                    endReached = true;
                    inventory.SendMessage("DestroyMobileControls", SendMessageOptions.DontRequireReceiver);
                    loadLevelSyncScript.SetProgressBar(true);
                    loadLevelSyncScript.LoadLevel("DesertCity");
                    
                }
            }
        }
    }
}
