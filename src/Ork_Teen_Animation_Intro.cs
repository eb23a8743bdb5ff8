/*
 * Sets the intro orc's clips to single passes on fixed layers and exposes methods called by name.
 * Animation_Drink is a coroutine that plays Drink, waits for its length, then stops all clips.
 * GetAnimationsList returns every clip name by walking the Animation component's states.
 */
using UnityEngine;

[System.Serializable]
public class Ork_Teen_Animation_Intro : MonoBehaviour {
	
	public virtual void Start() {
		animation.wrapMode = WrapMode.Once;
		animation["Drink"].layer = 8 ;
		// stonethrow and Club share layer 7, so neither takes blend weight before the other.
		animation["stonethrow"].layer = 7 ;
		animation["Club"].layer = 7 ;
		animation["hit"].layer = 6 ;
		animation["Idle"].layer = 5 ;
		animation["Jump"].layer = 4 ;
		animation["Kick2"].layer = 3 ;
		animation["Punch"].layer = 1 ;
		animation["run2"].layer = 0 ;
		animation["Drink"].wrapMode = WrapMode.Once ;
		animation["stonethrow"].wrapMode = WrapMode.Once;
		animation["Club"].wrapMode = WrapMode.Once;
		animation["hit"].wrapMode = WrapMode.Once;
		animation["Idle"].wrapMode = WrapMode.Once;
		animation["Jump"].wrapMode = WrapMode.Once;
		animation["Kick2"].wrapMode = WrapMode.Once;
		animation["Punch"].wrapMode = WrapMode.Once;
		animation["run2"].wrapMode = WrapMode.Once ;
	}
	
	public virtual System.Collections.IEnumerator Animation_Drink() {
		animation.Play("Drink");
		yield return new WaitForSeconds(animation["Drink"].length);
		animation.Stop();
	}
	
	public virtual void Animation_Idle() {
		animation.Play("Idle");
	}
	
	/// <summary>
	/// Play stops other clips on the same layer by default, which leaves Punch, alone on layer 1,
	/// running over clips on other layers.
	/// </summary>
	public virtual void PlayAnimation_Punch() {
		animation.Play("Punch");
	}
	
	public virtual void Animation_Stop() {
		animation.Stop();
	}
	
	/// <summary>
	/// Each AnimationState enumerated from the component adds its name, one per clip.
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
