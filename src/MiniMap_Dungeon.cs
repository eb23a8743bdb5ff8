/*
 * Draws the same minimap as the desert crossing version, but finds the exit by the DungeonExit tag
 * and uses the water texture for pickups. Icons appear only after setMiniMapEnable(1); any other
 * value hides them.
 */
using UnityEngine;
[System.Serializable]
public class MiniMap_Dungeon : MonoBehaviour {
			 
	public GameObject[] enemy;
	public Transform[] enemyTrans;
	public Texture texture;
	public Texture textureWater;
	public Texture textureExit;
	public GUIStyle noGuiStyle;
	Vector3 playerPos;
	Vector3 exitPos;
	public int offsetX;
	public int offsetY;
	int isEnable;
	public GameObject player;
	public GameObject exit;

	public void Start () {

        // The three lookups run in order, so an exception in one leaves that field and the ones
        // after it unchanged.
        try
        {
            player = GameObject.FindGameObjectWithTag("Player");
            exit = GameObject.FindGameObjectWithTag("DungeonExit");
            enemy = GameObject.FindGameObjectsWithTag("WaterFlaskPickup");
        }
        catch (System.Exception) { }
    }
	
	 
	public void Update () {
        try
        {
            playerPos = camera.WorldToScreenPoint(player.transform.position);
            exitPos = camera.WorldToScreenPoint(exit.transform.position);
        }
        catch (System.Exception){}
	}

	public void setMiniMapEnable(int val){isEnable = val;}
	 

	public void OnGUI () {

		if(isEnable == 1){
			GUI.Box(new Rect(playerPos.x + offsetX, Screen.height - playerPos.y + offsetY,texture.width,texture.height),texture,noGuiStyle);
			GUI.Box(new Rect(exitPos.x + offsetX, Screen.height - exitPos.y + offsetY,textureExit.width,textureExit.height),textureExit,noGuiStyle);
			for(int i = 0; i < enemy.Length; i++){
				// A pickup that has been destroyed makes its transform access throw. The catch
				// skips only that icon and keeps drawing the rest.
				try{
				Vector3 enemyPos = camera.WorldToScreenPoint(enemy[i].transform.position);
				GUI.Box(new Rect(enemyPos.x + offsetX, Screen.height - enemyPos.y + offsetY,textureWater.width,textureWater.height),textureWater,noGuiStyle);
				}catch(System.Exception){}
			}	
		}	
	}
}
