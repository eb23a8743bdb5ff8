/*
 * Draws minimap icons for the player, the level exit and every water flask pickup, projected
 * through the camera on this object. Update caches the player and exit screen positions, while
 * OnGUI projects the pickups itself. Everything is drawn only while isEnable equals 1.
 */
using UnityEngine;
[System.Serializable]
public class MiniMap_DesertCrossing : MonoBehaviour {
			 
	public GameObject[] enemy;
	public Transform[] enemyTrans;
	public Texture texture;
	public Texture textureEnemy;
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
        player = GameObject.FindGameObjectWithTag("Player");
        // Pickups are collected once at Start, so any spawned later are not shown.
        enemy = GameObject.FindGameObjectsWithTag("WaterFlaskPickup");
        exit = GameObject.FindGameObjectWithTag("DesertCrossingExit");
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
			// WorldToScreenPoint measures y from the bottom while GUI measures from the top, so on
			// a 600-pixel screen a y of 100 becomes 500.
			GUI.Box(new Rect(playerPos.x + offsetX, Screen.height - playerPos.y + offsetY,texture.width,texture.height),texture,noGuiStyle);
			GUI.Box(new Rect(exitPos.x + offsetX, Screen.height - exitPos.y + offsetY,textureExit.width,textureExit.height),textureExit,noGuiStyle);
				for(int i = 0; i < enemy.Length; i++){
					try{
						Vector3 enemyPos = camera.WorldToScreenPoint(enemy[i].transform.position);
						GUI.Box(new Rect(enemyPos.x + offsetX, Screen.height - enemyPos.y + offsetY,textureEnemy.width,textureEnemy.height),textureEnemy,noGuiStyle);
					}catch(System.Exception){}
				}	
		}	
	}
}
