/*
 * Follows the same flow as the app-specific achievement sample but requests the GameSpecific kind.
 * The key is set, then the download coroutine and a waiting coroutine start in the same Start
 * call. Once beintooSDK.stream reports isDone, the entries of beintooSDK.appAchivement are logged.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class getAchivement_2 : MonoBehaviour {
	

	
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
		//Here we choose the app from beintoo you want to get the content from
		beintooSDK.setAppKey("YOUR_APP_KEY");
		
		//This is the function to get the achivements, the parameter of type Achivement can be GameSpecific or AppSpecific
		StartCoroutine(beintooSDK.getAchivement(beintooSDK.Achivement.GameSpecific));
		
		//Here we waint for the stream to be downloaded to use the content in the stream
		StartCoroutine(showAchivements());
	}
	
	// This coroutine displays the content of the stream when the stream has the complete info downloaded.
	public IEnumerator showAchivements(){
		
		//It will always wait for the stream to finish the call and then display the array with the achivements
		while(beintooSDK.stream.isDone != true){yield return null;}
		
		
		//The code below shows the values that can be used from the Achivements array, the other values are for special console developers
		for (int i = 0; i< beintooSDK.appAchivement.Length; i++)
		{
			Debug.Log ("Achivement No" + i);
			Debug.Log ("Bedollars " + i + ":" +beintooSDK.appAchivement[i].bedollars);
			Debug.Log ("ID " + i + ":" +beintooSDK.appAchivement[i].id);
			Debug.Log ("isSecret " + i + ":" +beintooSDK.appAchivement[i].isSecret);
			// Name, developer name and image URL come from each entry's nested app object, while
			// the last line logs the achievement's own name. Every entry needs app set, since a
			// null app throws a NullReferenceException here and ends the coroutine.
			Debug.Log ("Name " + i + ":" + beintooSDK.appAchivement[i].app.name);
			Debug.Log ("devName " + i + ":" +beintooSDK.appAchivement[i].app.developerName);
			Debug.Log ("imageUrl " + i + ":" +beintooSDK.appAchivement[i].app.imageUrl);
			Debug.Log ("name " + i + ":" + beintooSDK.appAchivement[i].name);
		}
}
}
