/*
 * Sets the app key and starts the SDK login call with no arguments. A second coroutine yields each
 * frame until beintooSDK.stream.isDone, then logs the guid and rank of beintooSDK.player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loginPlayer_2 : MonoBehaviour {
	
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
		//Here we choose the app from beintoo you want to get the content from
		beintooSDK.setAppKey("YOUR_APP_KEY");
		
		//This is the function to login a user, it can use the player mail and player password or it can set up a social network to do login, the id taken from the social network is used in the login call like ID_of_UDID_IOS
		StartCoroutine(beintooSDK.loginPlayer());

		//Here we waint for the stream to be downloaded to use the content in the stream
		StartCoroutine(showInfo());
	}
	
	// This coroutine displays the content of the stream when the stream has the complete info downloaded.
	public IEnumerator showInfo(){
		
		//It will always wait for the stream to finish the call and then display the player info
		while(beintooSDK.stream.isDone != true){yield return null;}
		
		//You can access this variables from the object player
		Debug.Log (beintooSDK.player.guid);
		// guid and rank are read as soon as the stream is done, with no look at stream.error
		// before them.
		Debug.Log (beintooSDK.player.rank);
		

	}


}
