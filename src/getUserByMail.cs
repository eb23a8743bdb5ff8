/*
 * Sets a second app key and starts a user lookup by mail and password. It then waits until
 * beintooSDK.stream is done before logging the name held in beintooSDK.userMail.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class getUserByMail : MonoBehaviour {
	
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
		//Here we set the app key
		beintooSDK.setAppKey("YOUR_SECOND_APP_KEY");
		
		//The code below gets an user sending the mail and the password
		
		StartCoroutine(beintooSDK.getUserByMail("player.one@mail.example","YOUR_PASSWORD"));
		
		// Starts in the same frame as the lookup; its wait loop is what holds back the read of
		// userMail until the download ends.
		StartCoroutine(showUser());
		
	}
		// This coroutine displays the content of the stream when the stream has the complete info downloaded.
	public IEnumerator showUser(){
		
		//It will always wait for the stream to finish the call and then display the user
		while(beintooSDK.stream.isDone != true){yield return null;}
		
		//This line show what attributes can be used at a callback 
		Debug.Log("Name" + beintooSDK.userMail.name);
	}
}
