/*
 * Sets both the component default and run2 itself to loop, then starts run2 so the menu character
 * runs continuously.
 */
using UnityEngine;

[System.Serializable]
public class Ork_Teen_Animation_MainMenu : MonoBehaviour {
	
	public virtual void Start() {
		animation.wrapMode = WrapMode.Loop;
		animation["run2"].layer = 8 ;
		animation["run2"].wrapMode = WrapMode.Loop ;
		animation.Play("run2");
	}
	
	public virtual void Main() {
	}
}
