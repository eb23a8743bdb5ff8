/*
 * Lets the player trade mushrooms for health drinks through an immediate-mode GUI dialog. When not
 * talking and the player is within 3 units, a button above the NPC starts the conversation. From
 * then on isTalking and dialogCounter act as a small state machine: 0 shows the greeting, and 1
 * shows either a refusal or an offer. Either choice sets both back so the next talk starts over.
 * Accepting sends the drink and mushroom values to the inventory object by message. Main fills
 * dialogArray, which OnGUI reads while talking.
 */
using UnityEngine;

[System.Serializable]
public class Orc_Female_AI : MonoBehaviour {
	
	public GUISkin customSkin;
	public GameObject player;
	public GameObject inventory;
	private bool isTalking;
	/// <summary>
	/// Indexed by dialogCounter, so it needs an entry for both 0 and 1 before the dialog opens.
	/// </summary>
	public UnityScript.Lang.Array dialogArray = new UnityScript.Lang.Array();
	public int dialogCounter;
	public string btnLabel = "Give me some";	

	
	public virtual void Start() {
		player = GameObject.FindWithTag("Player");
		// Found by tag once. It must exist by the time the dialog opens, since its
		// Player_Inventory component is read there.
		inventory = GameObject.FindWithTag("INVENTORY");
		gameObject.SendMessage("Animation_Happy", SendMessageOptions.DontRequireReceiver);		
	}
	
	public virtual void Update() {
	}
	
	public virtual void  OnGUI() {
		GUI.skin = customSkin;
		if (isTalking == false) {
			if (player != null) {
				UnityEngine.Camera playerCam = UnityEngine.Camera.main;
				UnityEngine.Vector2 textPosition = new UnityEngine.Vector2 (0,2);
				// Casting to Vector3 gives an offset of (0, 2, 0), putting the button two units
				// above the NPC.
				UnityEngine.Vector3 sp = playerCam.WorldToScreenPoint(transform.position + (UnityEngine.Vector3)textPosition);
				float distance = UnityEngine.Vector3.Distance(player.transform.position, transform.position);
				if (distance < 3f) {
					// GUI y runs downward from the top while screen-space y runs upward, hence
					// Screen.height - sp.y.
					if (GUI.Button(new Rect(sp.x,Screen.height - sp.y,140,50),"Talk to Matilda")) {
						gameObject.SendMessage("Animation_Stop", SendMessageOptions.DontRequireReceiver);	
						gameObject.SendMessage("Animation_Talk", SendMessageOptions.DontRequireReceiver);	
						isTalking = true;
					}
				}
			}
		} else {
			// Read before the branches, on every OnGUI pass while talking.
			string currentText = (string)dialogArray[dialogCounter];
			float height = Screen.height - 180;
			// On a 1280 pixel wide screen the dialog box starts at about x 365.7; it sits 180
			// pixels above the bottom edge.
			float posX = Screen.width/3.5f;
			int boxWidth = 450;
			int btnWidth = 150;
			Player_Inventory inventoryScript = (Player_Inventory)inventory.GetComponent(typeof(Player_Inventory));			
			if (dialogCounter == 0) {
				GUI.Box(new Rect(posX,height-10,boxWidth+10,120),"");
				GUI.Label(new Rect(posX + 10,height,boxWidth,100),currentText);
				// The click sets dialogCounter to 1 in the same pass, so the next block runs
				// straight away.
				if (GUI.Button(new Rect(posX + boxWidth - btnWidth + 10, height + 70, btnWidth,40),"Give me some")) 
				dialogCounter = 1;
			}
			if (dialogCounter == 1) {
				int numberOfMushroms = inventoryScript.getNumberOfMushroms();
				// Together with the check below, this covers every count: under 10 gives the
				// refusal and 10 or more gives the offer.
				if (numberOfMushroms < 10) {
					string message = "Sorry Olic! You only have " + numberOfMushroms + " mushrooms. Comeback when you have at least 10 mushrooms.";
					GUI.Box(new Rect(posX,height-10,boxWidth + 10 ,120),"");
					GUI.Label(new Rect(posX + 10,height,boxWidth,100),message);
					if (GUI.Button(new Rect(posX + boxWidth - btnWidth + 10, height + 70 , btnWidth,40),"I will be right back")) {
						gameObject.SendMessage("Animation_Stop", SendMessageOptions.DontRequireReceiver);	
						gameObject.SendMessage("Animation_Happy", SendMessageOptions.DontRequireReceiver);
						isTalking = false;
						dialogCounter = 0;
					}
				}
				if (numberOfMushroms >= 10) {
					// Integer division drops the remainder, so 27 mushrooms give 2 drinks.
					int drinkNumber = numberOfMushroms/10;
					string message = "Ok Olic, you get " + drinkNumber + " health drinks. ";
					GUI.Box(new Rect(posX,height-10,boxWidth + 10 ,120),"");
					GUI.Label(new Rect(posX + 10,height,boxWidth,100),message);
					if (GUI.Button(new Rect(posX + boxWidth - btnWidth + 10, height + 70, btnWidth,40),"I accept")) {
						audio.Play();
						inventory.gameObject.SendMessage("setNumberOfWaterFlasks", drinkNumber, SendMessageOptions.DontRequireReceiver);
						// The mushroom message carries the constant 10, whatever drinkNumber is.
						inventory.gameObject.SendMessage("setNumberOfMushroms", 10, SendMessageOptions.DontRequireReceiver);
						gameObject.SendMessage("Animation_Stop", SendMessageOptions.DontRequireReceiver);
						gameObject.SendMessage("Animation_Happy", SendMessageOptions.DontRequireReceiver);
						isTalking = false;
						dialogCounter = 0;
					}
				}
			}
		}	
	}
	
	public virtual void Main() {
		dialogArray[0] = "Hello Olic, I can give 1 health drink for every 10 mushrooms you bring me. Check the map for the location of mushroms. ";
		dialogArray[1] = "";
	}
}
