/*
 * Sets the app key and starts an SDK download coroutine. A second coroutine yields one frame at a
 * time until beintooSDK.stream.isDone, then logs the code, visibility and name of each element of
 * beintooSDK.contests.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class getContest : MonoBehaviour {
	
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
		//Here we choose the app from beintoo you want to get the content from
		beintooSDK.setAppKey("YOUR_APP_KEY");
		
		//This is the function to get the achivements
		StartCoroutine(beintooSDK.getAchivement(beintooSDK.Achivement.AppSpecific));
		
		//Here we waint for the stream to be downloaded to use the content in the stream
		StartCoroutine(showContests());
	}
	
	// This coroutine displays the content of the stream when the stream has the complete info downloaded.
	public IEnumerator showContests(){
		
		//It will always wait for the stream to finish the call and then display the array with the contests
		while(beintooSDK.stream.isDone != true){yield return null;}
		
		
		//The code below shows the values that can be used from the Contests array, the other values are for special console developers
		for (int i = 0; i< beintooSDK.contests.Length; i++)
		{
			// Each contest gives four log lines. The loop bound comes from contests.Length, so the
			// array must be non-null by the time the stream is done.
			Debug.Log ("Contest No" + i);
			Debug.Log ("Contest Code " + i + ":" +beintooSDK.contests[i].codeID);
			Debug.Log ("isPublic " + i + ":" +beintooSDK.contests[i].isPublic);
			Debug.Log ("name " + i + ":" + beintooSDK.contests[i].name);
		}
}
}
