/*
 * Acts as a pickup. Once the player comes within pickupDistance, Update hides this object's
 * renderer, sets the inventory's stone count to 10 and raises a flag. OnGUI then shows a message
 * until Continue destroys the object.
 */
using UnityEngine;


[System.Serializable]
public class DesertCity_MagicStones_Collected : MonoBehaviour {
	public GUISkin customSkin;	
	public float pickupDistance = 2.0f;	

	private GameObject player;		
	private GameObject inventory;	
	private bool showMessage = false;		


	// Use this for initialization
	void Start () {		
		player = GameObject.FindWithTag("Player");			
		inventory = GameObject.FindWithTag("INVENTORY");

	}
	
	// Update is called once per frame
	void Update () {	
		
		try {
			
			// Errors such as a missing Player or INVENTORY object are caught below, so the pickup
			// simply never triggers.
			float distance_to_object = Vector3.Distance (player.transform.position, transform.position);
			
			if (distance_to_object < pickupDistance) {
				showMessage = true;
				
				renderer.enabled = false;

				
				//update values in inventory
				Player_Inventory playerInventory = (Player_Inventory) inventory.GetComponent(typeof(Player_Inventory));
				// This sets the count rather than adding to it. It runs every frame while the
				// player stays in range, and repeated calls leave the count at 10.
				playerInventory.setNumberOfMagicStones(10);


			}
		} catch (System.Exception) { }
	}
	
	
	void OnGUI () {
		
		if(showMessage)
		{			
			GUI.skin = customSkin;
			
			float posY = Screen.height-140;
			float posX = Screen.width/3.5f;
			
			int boxsize_width = 450;
			int boxsize_height = 120;
			
			string text = "Earth Stones recovered! Follow the raven to the exit gate.";
			
			GUI.Box(new Rect(posX,posY-10,boxsize_width+10,boxsize_height), string.Empty);
			GUI.Label(new Rect(posX+10,posY,boxsize_width,boxsize_height-20), text);		
			
			
			//let's display an OK button to continue to the next dialog !	
			if (GUI.Button (new Rect (posX+boxsize_width-boxsize_height+10,posY+70,boxsize_height,40), "Continue")) 
			{
				showMessage = false;			
				// Destroying the object ends both the message and any further pickup checks.
				Destroy(gameObject);
			}			
			
		}
		
	}
	
}
