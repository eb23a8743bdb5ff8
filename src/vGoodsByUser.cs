/*
 * On start, sets the SDK app key and starts a player login coroutine, then polls the shared
 * beintooSDK.stream until it reports done before requesting goods for the user and printing
 * beintooSDK.userID.
 */
using System;
using Boo.Lang;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Beintoo.Views;
using Beintoo;
using Beintoo.BeintooCoupons;
using Beintoo.BeintooLeaderboard;
using Beintoo.ClickDetection;
using Beintoo.CoinsManager;
using Beintoo.GDM;
using Beintoo.InAppNotification;
using Beintoo.NativeUI;
using Beintoo.Promotions;
using Beintoo.RemoteNotification;
using Beintoo.BeintooTrivia;

[Serializable]
public class vGoodsByUser : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		beintooSDK.setAppKey("YOUR_APP_KEY");
		StartCoroutine(beintooSDK.loginPlayer("player@mail.example", "YOUR_PASSWORD", beintooSDK.logType.Beintoo));
		StartCoroutine(waitLogin());
	}

	public virtual System.Collections.IEnumerator waitLogin()
	{
		// Polls once per frame by yielding null, so waiting never blocks the main thread.
		while (beintooSDK.stream.isDone != true)
		{
			yield return null;
		}
		StartCoroutine(beintooSDK.vGoodByUser(5));
		StartCoroutine(showVGoods());
	}

	public virtual System.Collections.IEnumerator showVGoods()
	{
		// Polls the same stream field as waitLogin, once per frame, before reading userID.
		while (beintooSDK.stream.isDone != true)
		{
			yield return null;
		}
		print(beintooSDK.userID);
	}

	public virtual void Main()
	{
	}
}
