/*
 * Requests a leaderboard of size 4 from the SDK and waits frame by frame for beintooSDK.stream to
 * finish. It then logs each entry of beintooSDK.highscores with its index, name and first score.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class getLeaderboard : MonoBehaviour {
	
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
		//Here we choose the app from beintoo you want to get the content from
		beintooSDK.setAppKey("YOUR_APP_KEY");
		
		//This will get the leaderboards setting the size o the leaderboard in the parameter.
		StartCoroutine(beintooSDK.getLeaderboard(4));
		
		//Here we waint for the stream to be downloaded to use the content in the stream
		StartCoroutine(showLeaderboard());
	}
	
	// This coroutine displays the content of the stream when the stream has the complete info downloaded.
	public IEnumerator showLeaderboard(){
		
		//It will always wait for the stream to finish the call and then display the result plus the leaderboard array
		while(beintooSDK.stream.isDone != true){yield return null;}
		

		//The code below shows the values that can be used from the Leaderboard array, the other values are for special console developers
		for (int i = 0; i< beintooSDK.highscores.Length; i++)
		{	//shows the name and the score of the player as example
			// Prepending string.Empty makes the int index part of a string concatenation. Index 2
			// logs as "2 " followed by the name.
			Debug.Log (string.Empty + i + " " +  beintooSDK.highscores[i].name);
			// Only element 0 of each entry's leaderboard array is read, so every entry needs at
			// least one element there.
			Debug.Log (string.Empty + i + " " + beintooSDK.highscores[i].leaderboard[0].score);
		}
}
}
