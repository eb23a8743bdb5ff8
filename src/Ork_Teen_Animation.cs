/*
 * Sets the Drink clip to play once on layer 8. Animation_Drink is a coroutine that plays it, waits
 * for its length, then stops every clip. GetAnimationsList returns the name of each clip by
 * enumerating the Animation component's states.
 */
using UnityEngine;

[System.Serializable]
public class Ork_Teen_Animation : MonoBehaviour {
	
	
	public virtual void Start() {
		animation.wrapMode = WrapMode.Once;
		animation["Drink"].layer = 8 ;
		animation["Drink"].wrapMode = WrapMode.Once ;
	}
	
	
	public virtual System.Collections.IEnumerator Animation_Drink() {
		animation.Play("Drink");
		yield return new WaitForSeconds(animation["Drink"].length);
		animation.Stop();
	}

	public virtual void Animation_Stop() {
		animation.Stop();
	}
	
	/// <summary>
	/// Enumerating the legacy Animation component yields one AnimationState per clip; only the
	/// names are collected.
	/// </summary>
	public virtual UnityScript.Lang.Array GetAnimationsList() {
		UnityScript.Lang.Array animationsInList = new UnityScript.Lang.Array();
		foreach (AnimationState itemState in animation) {
			animationsInList.Add(itemState.name);
		}
		return animationsInList;
	}
	
	public virtual void Main() {
	}
	

}
