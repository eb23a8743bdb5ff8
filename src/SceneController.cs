/*
 * Plays a timed ambush cutscene driven only by the time elapsed since Start, which records the
 * deadlines. Each Update deactivates cameras 2 and 3, then picks the latest phase whose deadline
 * has passed and activates that phase's camera. Before 3 s Olic idles. From 3 s the tagged thieves
 * crouch and creep forward. From 7 s they are hidden and replaced by three spawned cutscene
 * thieves that attack Olic. From 11 s Olic dies once while the clones idle.
 */
using UnityEngine;

public class SceneController : MonoBehaviour {
	
	private GameObject olic;
	private GameObject[] thief;
	private GameObject Camera1;
	private GameObject Camera2;
	private GameObject Camera3;
	
	private float timeCamera2;
	private float timeCamera3;
	private float timeScene;
	private float timeDeath;
	
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	
	/// <summary>
	/// Stays zero until the clones are spawned, so they are spawned in one frame only.
	/// </summary>
	private int count;
	
	private bool attack;
	
	public GameObject thiefCutScene;
	private GameObject thiefClone;
	private GameObject thiefClone2;
	private GameObject thiefClone3;
	/// <summary>
	/// Stays zero until the death message is sent, so it goes out once.
	/// </summary>
	private int once = 0;
	
	
	public void Start () {
		olic = GameObject.FindGameObjectWithTag("Player");
		thief = GameObject.FindGameObjectsWithTag("Enemy");
		
		Camera1 = GameObject.Find("Camera1");
		Camera2 = GameObject.Find("Camera2");
		Camera3 = GameObject.Find("Camera3");
		
		// Deadlines are absolute Time.time values; starting at 2.0 gives 5.0, 9.0, 13.0 and 18.0.
		timeCamera2 = Time.time+3;
		timeCamera3 = Time.time+7;
		timeDeath = Time.time+11;
		timeScene = Time.time+16;
		
	}
	
	public void Update () {
		Camera2.SetActiveRecursively(false);
		Camera3.SetActiveRecursively(false);
		if(Time.time > timeDeath) {
			
			Camera1.SetActiveRecursively(false);
			Camera2.SetActiveRecursively(false);
			Camera3.SetActiveRecursively(true);
			if(once == 0){
				olic.SendMessage("Animation_Death",SendMessageOptions.DontRequireReceiver);
				once ++;
			}
			
			thiefClone.SendMessage("Animation_Idle",SendMessageOptions.DontRequireReceiver);
			thiefClone2.SendMessage("Animation_Idle",SendMessageOptions.DontRequireReceiver);
			thiefClone3.SendMessage("Animation_Idle",SendMessageOptions.DontRequireReceiver);
			}
		else if(Time.time > timeCamera3){
			
			Camera1.SetActiveRecursively(false);
			Camera2.SetActiveRecursively(false);
			Camera3.SetActiveRecursively(true);
			// Expects at least three Enemy-tagged objects to have been found in Start.
			thief[0].SetActiveRecursively(false);
			thief[1].SetActiveRecursively(false);
			thief[2].SetActiveRecursively(false);
			if(count == 0) {			
				count ++;
				thiefClone = (GameObject)Instantiate (thiefCutScene, pos1.position, pos1.transform.rotation);
				thiefClone2 = (GameObject)Instantiate (thiefCutScene, pos2.position, pos2.transform.rotation);
				thiefClone3 = (GameObject)Instantiate (thiefCutScene, pos3.position, pos3.transform.rotation);
				
				// This runs after the original thieves were deactivated, so only active Bow-tagged
				// objects are found, and at least three are expected.
				GameObject[] bow = GameObject.FindGameObjectsWithTag("Bow");
				bow[0].SetActiveRecursively(false);
				bow[1].SetActiveRecursively(false);
				bow[2].SetActiveRecursively(false);
				
			}

				// The attack messages are sent again on every frame of this phase.
				thiefClone.SendMessage("Animation_Attack",SendMessageOptions.DontRequireReceiver);
				thiefClone2.SendMessage("Animation_Attack",SendMessageOptions.DontRequireReceiver);
				thiefClone3.SendMessage("Animation_Attack2",SendMessageOptions.DontRequireReceiver);
				
				olic.SendMessage("Animation_Punch",SendMessageOptions.DontRequireReceiver);
				
			}
			else if(Time.time > timeCamera2){
			
				Camera1.SetActiveRecursively(false);
				Camera2.SetActiveRecursively(true);
				thief[0].SendMessage("Animation_Crouch",SendMessageOptions.DontRequireReceiver);
				thief[1].SendMessage("Animation_Crouch",SendMessageOptions.DontRequireReceiver);
				thief[2].SendMessage("Animation_Crouch",SendMessageOptions.DontRequireReceiver);
				
				// Each thief moves along its own forward axis at one unit per second.
				thief[0].transform.Translate(Vector3.forward * Time.deltaTime);
				thief[1].transform.Translate(Vector3.forward * Time.deltaTime);
				thief[2].transform.Translate(Vector3.forward * Time.deltaTime);
	
				}
				else {
				
				olic.SendMessage("Animation_Idle",SendMessageOptions.DontRequireReceiver);
	
	}
	
}
}
