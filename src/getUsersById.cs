/*
 * Sets the app key, starts the SDK achievement download for the app-specific kind, and starts a
 * coroutine that checks beintooSDK.stream.isDone once per frame. Once the flag turns true, every
 * entry of beintooSDK.playerAchivement is logged with eight fields. The waiting coroutine keeps no
 * state of its own and reads only static SDK fields.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class getUsersById : MonoBehaviour {
	
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
		//Here we choose the app from beintoo you want to get the content from
		beintooSDK.setAppKey("YOUR_APP_KEY");
		
		//This is the function to get the achivements
		StartCoroutine(beintooSDK.getAchivement(beintooSDK.Achivement.AppSpecific));
		
		//Here we waint for the stream to be downloaded to use the content in the stream
		StartCoroutine(showAchivements());
	}
	
	// This coroutine displays the content of the stream when the stream has the complete info downloaded.
	public IEnumerator showAchivements(){
		
		//It will always wait for the stream to finish the call and then display the array with the achivements
		while(beintooSDK.stream.isDone != true){yield return null;}
		
		
		//The code below shows the values that can be used from the Achivements array, the other values are for special console developers
		for (int i = 0; i< beintooSDK.playerAchivement.Length; i++)
		{
			// Nothing separates the text from the index, so the first achievement logs as
			// "Achivement No0".
			Debug.Log ("Achivement No" + i);
			Debug.Log ("Bedollars " + i + ":" +beintooSDK.playerAchivement[i].bedollars);
			Debug.Log ("ID " + i + ":" +beintooSDK.playerAchivement[i].id);
			Debug.Log ("isSecret " + i + ":" +beintooSDK.playerAchivement[i].isSecret);
			Debug.Log ("Name " + i + ":" + beintooSDK.playerAchivement[i].name);
			Debug.Log ("Precentage " + i + ":" +beintooSDK.playerAchivement[i].precentage);
			Debug.Log ("Status " + i + ":" + beintooSDK.playerAchivement[i].status);
			Debug.Log ("UnlockDate " + i + ":" +beintooSDK.playerAchivement[i].unlockDate);
		}
}
}
