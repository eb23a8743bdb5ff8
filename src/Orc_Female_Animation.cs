/*
 * Puts happy on layer 2 and talking on layer 1, both looping, and exposes methods called by
 * message. The NPC's AI sends Animation_Stop before each blend so the two poses do not mix.
 */
using UnityEngine;

[System.Serializable]
public class Orc_Female_Animation : MonoBehaviour {
	

	
	public virtual void Start() {
		animation.wrapMode = WrapMode.Default;
		animation["happy"].layer = 2 ;
		animation["talking"].layer = 1 ;
		animation["happy"].wrapMode = WrapMode.Loop;
		animation["talking"].wrapMode = WrapMode.Loop ;
	}
	
	public virtual void Animation_Talk() {
		animation.Blend("talking");
	}
	
	public virtual void Animation_Happy() {
		animation.Blend("happy");
	}
	
	
	public virtual void Animation_Stop() {
		animation.Stop();
	}
	
	public virtual void Main() {
	}
}
