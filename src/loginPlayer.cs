/*
 * Logs a player in by mail and password, waits for beintooSDK.stream to finish, then sets
 * loginSucess by whether stream.error is null or empty. OnGUI reads that flag on every GUI pass to draw
 * either a fail box or a success box.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loginPlayer : MonoBehaviour {
	
	/// <summary>
	/// Starts false, so OnGUI draws the fail box until showInfo ends and finds no error.
	/// </summary>
	public bool loginSucess = false;
	// Just calls the function to get the content and display it in the coroutine
	void Start () 
	{
	
		beintooSDK.setAppKey("YOUR_SECOND_APP_KEY");
		
		StartCoroutine(beintooSDK.loginPlayer("playerone@mail.example","YOUR_PASSWORD",beintooSDK.logType.loginMail));
		
		//Here we waint for the stream to be downloaded to use the content in the stream
		StartCoroutine(showInfo());
		
	}
	
	// This coroutine displays the content of the stream when the stream has the complete info downloaded.
	public IEnumerator showInfo(){
		
		//It will always wait for the stream to finish the call and then display the logged user
		while(beintooSDK.stream.isDone != true){yield return null;}
		
		// A null or empty error string counts as success, and only then are logedUser's nickname, bescore
		// and bedollars read.
		if(string.IsNullOrEmpty(beintooSDK.stream.error))
		{
		
			Debug.Log (beintooSDK.logedUser.nickname);
			Debug.Log (beintooSDK.logedUser.bescore);
	 		Debug.Log (beintooSDK.logedUser.bedollars);
			loginSucess = true;
			
		}else
		{
			Debug.LogError(beintooSDK.stream.error);
			loginSucess = false;
		}
		
		
		}


	void OnGUI(){
		
		// Exactly one box is drawn per pass, because the flag is tested against false and then
		// against true.
		if(loginSucess==false)
			GUI.Box(new Rect(10,10,1000,100),"fail! "+beintooSDK.stream.error);
		
		if(loginSucess==true)
			GUI.Box(new Rect(300,10,1000,100),"success! "+beintooSDK.logedUser.nickname);
		
		
	}

}
