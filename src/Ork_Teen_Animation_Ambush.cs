/*
 * Sets up the ambush orc's clips as single passes on fixed layers and exposes methods, called by
 * name, that play them. Animation_Fight_Die_Squence is a coroutine that chains two punches, a kick
 * and a death. It waits for each clip's own length before starting the next, then stops
 * everything. Animation_Drink follows the same wait-then-stop pattern for one clip.
 */
using UnityEngine;

[System.Serializable]
public class Ork_Teen_Animation_Ambush : MonoBehaviour {
	

	public virtual void Start() {
		animation.wrapMode = WrapMode.Once;
		animation["Die"].layer = 9 ;
		animation["Drink"].layer = 8 ;
		// Drink and stonethrow2 share layer 8, and stonethrow and Club share layer 7.
		animation["stonethrow2"].layer = 8 ;
		animation["stonethrow"].layer = 7 ;
		animation["Club"].layer = 7 ;
		animation["hit"].layer = 6 ;
		animation["Idle"].layer = 5 ;
		animation["Jump"].layer = 4 ;
		animation["Kick2"].layer = 3 ;
		animation["Punch"].layer = 1 ;
		animation["run2"].layer = 0 ;
		animation["Die"].wrapMode = WrapMode.Once;
		animation["Drink"].wrapMode = WrapMode.Once ;
		animation["stonethrow2"].wrapMode = WrapMode.Once;
		animation["stonethrow"].wrapMode = WrapMode.Once;
		animation["Club"].wrapMode = WrapMode.Once;
		animation["hit"].wrapMode = WrapMode.Once;
		animation["Idle"].wrapMode = WrapMode.Once;
		animation["Jump"].wrapMode = WrapMode.Once;
		animation["Kick2"].wrapMode = WrapMode.Once;
		animation["Punch"].wrapMode = WrapMode.Once;
		animation["run2"].wrapMode = WrapMode.Once ;
	}
	
	
	public virtual System.Collections.IEnumerator Animation_Fight_Die_Squence() {
		animation.Play("Punch");
		// Waiting for the clip's length before the next Play lets each move finish; Play does not
		// rewind a clip that is still running.
		yield return new WaitForSeconds(animation["Punch"].length);
		animation.Play("Punch");
		yield return new WaitForSeconds(animation["Punch"].length);
		animation.Play("Kick2");
		yield return new WaitForSeconds(animation["Kick2"].length);	
		animation.Play("Die");
		yield return new WaitForSeconds(animation["Die"].length);
		animation.Stop();
	}
	
	public virtual void Animation_Punch() {
		// The sound starts only when it is not already playing, so quick repeated punches do not
		// restart it.
		if (!audio.isPlaying) {
			audio.Play();
		}
		animation.Play("Punch");
	}
	
	public virtual void Animation_Idle() {
		animation.Play("Idle");
	}
	
	public virtual void Animation_Death() {
		animation.Play("Die");	
	}
	
	public virtual System.Collections.IEnumerator Animation_Drink() {
		animation.Play("Drink");
		yield return new WaitForSeconds(animation["Drink"].length);
		animation.Stop();
	}
	
	public virtual void Animation_Stop() {
		animation.Stop();
	}
	
	public virtual void Main() {
	}
}
