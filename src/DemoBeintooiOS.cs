/*
 * Four demos each set an app key in Start, start an SDK request as a coroutine, then run a second
 * coroutine that polls the shared static beintooSDK.stream until isDone before logging or starting
 * the next request, so requests run one after another.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class submitScore : MonoBehaviour {
	public virtual void Start () {
		beintooSDK.setAppKey("YOUR_APP_KEY");
		StartCoroutine(beintooSDK.loginPlayer("demo.player@mail.example","YOUR_PASSWORD",beintooSDK.logType.Beintoo));
		StartCoroutine(showInfo());
	}
	public virtual IEnumerator showInfo(){
		// yield return null resumes once per frame, so this loop rechecks the flag every frame and
		// continues only when the stream reports done.
		while(beintooSDK.stream.isDone != true){yield return null;}
		Debug.Log(beintooSDK.player.guid);
		Debug.Log(beintooSDK.player.rank);
		StartCoroutine(beintooSDK.submitScore(145));
		// Waits again so the score request completes before logOut begins.
		while(beintooSDK.stream.isDone != true){yield return null;}
		StartCoroutine(beintooSDK.logOut());
	}
}

[System.Serializable]
public class vGoodByGUID : MonoBehaviour {
	public virtual void Start () {
		beintooSDK.setAppKey("YOUR_VGOODS_APP_KEY");
		StartCoroutine(beintooSDK.vGoodByGUID());
		StartCoroutine(showVGoods());
	}
	public virtual IEnumerator showVGoods(){
		while(beintooSDK.stream.isDone != true){yield return null;}
		Debug.Log(beintooSDK.userID);
	}
}

[System.Serializable]
public class vGoodShowByUser : MonoBehaviour {
	public virtual void Start () {
		beintooSDK.setAppKey("YOUR_VGOODS_APP_KEY");
		StartCoroutine(beintooSDK.loginPlayer("test.player@mail.example","YOUR_PASSWORD",beintooSDK.logType.Beintoo));
		StartCoroutine(waitLogin());
	}
	public virtual IEnumerator waitLogin(){
		while(beintooSDK.stream.isDone != true){yield return null;}
		// Reached only after the login stream is done, so the rewards request always follows
		// sign-in.
		StartCoroutine(beintooSDK.vGoodShowByUser(false,false));
		StartCoroutine(showVGoods());
	}
	public virtual IEnumerator showVGoods(){
		while(beintooSDK.stream.isDone != true){yield return null;}
		Debug.Log(beintooSDK.userID);
	}
}

[System.Serializable]
public class vGoods : MonoBehaviour {
	public virtual void Start () {
		beintooSDK.setAppKey("YOUR_VGOODS_APP_KEY");
		StartCoroutine(beintooSDK.VGoods(false));
		StartCoroutine(showVGoods());
	}
	public virtual IEnumerator showVGoods(){
		// Same per-frame wait, then logs userID.
		while(beintooSDK.stream.isDone != true){yield return null;}
		Debug.Log(beintooSDK.userID);
	}
}
