/*
 * Keeps the Idle clip going by calling Play on it every frame.
 */
using UnityEngine;

[System.Serializable]
public class Ork_Teen_Animation_GameDownloader : MonoBehaviour {
	

	
	public virtual void Update() {
		animation.Play("Idle");
	}
	
	public virtual void Main() {
	}
	

}
