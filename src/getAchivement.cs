/*
 * Sets the app key, starts the SDK's achievement download for the app-specific kind, and starts a
 * second coroutine that polls the static beintooSDK.stream each frame until isDone is true. It
 * then logs every entry of beintooSDK.playerAchivement. The two coroutines share only static SDK
 * state, and setAppKey runs first so that the request is made with that key.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class getAchivement : MonoBehaviour {
	

	
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
		//Here we choose the app from beintoo you want to get the content from
		beintooSDK.setAppKey("YOUR_APP_KEY");
		
		//This is the function to get the achivements, the parameter of type Achivement can be GameSpecific or AppSpecific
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
			// Each array index gets a block of eight log lines. Three achievements give blocks for
			// 0, 1 and 2, and an empty array logs nothing.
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
