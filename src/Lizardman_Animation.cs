/*
 * Maps each Animation_* message from the AI to a named clip on the legacy Animation component.
 * Animation_Death is a coroutine that plays the death clip, waits for its length, then destroys
 * the GameObject.
 */
using UnityEngine;

[System.Serializable]
public class Lizardman_Animation : MonoBehaviour {
	

	public virtual void Start() {
		
	}
	
	public virtual void Animation_Attack() {
		animation.Blend("Attack2");
	}
	
	public virtual void Animation_Idle() {
		animation.Blend("Roar");
	}
	
	public virtual void Animation_Run() {
		animation.Blend("run");
	}
	
	public virtual void Animation_Walk() {
		animation.Blend("walk");
	}
	
	public virtual void Animation_Eat() {
		animation.Play("Standby");
	}
	
	public virtual System.Collections.IEnumerator Animation_Death() {
		animation.Stop();
		animation.Blend("Death");
		yield return new WaitForSeconds(animation["Death"].length);
		Destroy(gameObject);
	}
	
	public virtual void Main() {
	}
}
