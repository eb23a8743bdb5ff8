/*
 * Gives the forest orc chief the usual clip layers and one-shot wrap modes. It keeps the muscle
 * clip going each frame and draws a speech box near the chief when the player comes close. The
 * player is looked up by tag once, after the clips are set up. OnGUI does nothing if that lookup
 * found no player. The remaining methods blend in or stop clips by name for callers that send
 * messages.
 */
using UnityEngine;

[System.Serializable]
public class Orc_Chief_Animation_OrkForest : MonoBehaviour {
	
	public GUISkin customSkin;
	private GameObject player;
	
	public virtual void Start() {
		animation.wrapMode = WrapMode.Default;
		// Higher layers get blend weight first, so idle at 14 dominates lower clips like walk at
		// 13.
		animation["idle"].layer = 14 ;
		animation["walk"].layer = 13 ;
		animation["run"].layer = 12 ;
		animation["attack01"].layer = 11 ;
		animation["gethit"].layer = 10 ;
		animation["pray"].layer = 9 ;
		animation["muscle"].layer = 8 ;
		animation["attack02"].layer = 7 ;
		animation["cheer"].layer = 5 ;
		animation["salute"].layer = 4 ;
		animation["dead"].layer = 3 ;
		animation["recover"].layer = 2 ;
		animation["jump"].layer = 1 ;
		animation["idle"].wrapMode = WrapMode.Once ;
		animation["walk"].wrapMode = WrapMode.Once ;
		animation["run"].wrapMode = WrapMode.Once ;
		animation["attack01"].wrapMode = WrapMode.Once;
		animation["gethit"].wrapMode = WrapMode.Once;
		animation["pray"].wrapMode = WrapMode.Once ;
		animation["muscle"].wrapMode = WrapMode.Once ;
		animation["attack02"].wrapMode = WrapMode.Once ;
		animation["cheer"].wrapMode = WrapMode.Once ;
		animation["salute"].wrapMode = WrapMode.Once ;
		animation["dead"].wrapMode = WrapMode.Once ;
		animation["recover"].wrapMode = WrapMode.Once ;
		animation["jump"].wrapMode = WrapMode.Once ;
		// Found once; a player spawned later is never picked up, and OnGUI stays silent without
		// one.
		player = GameObject.FindWithTag("Player");
	}
	
	public virtual void Update() {
		// Calling Play every frame keeps muscle going: after each one-shot pass ends, the next
		// frame starts it again.
		animation.Play("muscle");
	}
	
	public virtual void  OnGUI() {
		if (player != null) {
			GUI.skin = customSkin;
			float distance = UnityEngine.Vector3.Distance(player.transform.position, transform.position);
			UnityEngine.Camera playerCam = UnityEngine.Camera.main;
			// Casting to Vector3 gives an offset of (-2, 1, 0) in world space, added to the
			// chief's position before projecting to the screen.
			UnityEngine.Vector2 textPosition = new UnityEngine.Vector2 (-2,1);
			UnityEngine.Vector3 sp = playerCam.WorldToScreenPoint(transform.position + (UnityEngine.Vector3)textPosition);
			if (distance < 5) {
				// WorldToScreenPoint counts y upward from the bottom while GUI counts downward
				// from the top, hence Screen.height - sp.y. The box is shown only within 5 units.
				GUI.Box(new Rect(sp.x,Screen.height - sp.y,320,40), "Hurry up! get me the 10 Diamonds!" );	
			}
		}
	}
	
	
	public virtual void Animation_StopSalute() {
		// Stops all clips, not only salute.
		Animation_Stop();
	}
	
	public virtual void Animation_Pray() {
		animation.Blend("pray");
	}
	
	public virtual void Animation_StopPray() {
		// Stops just the pray clip.
		animation.Stop("pray");
	}
	
	public virtual void Animation_Idle() {
		animation.Blend("idle");
	}
	
	public virtual void  Animation_Cheer() {
		animation.Blend("cheer");
	}
	
	public virtual void Animation_Salute() {
		animation.Blend("salute");
	}
	
	public virtual void Animation_Attack() {
		animation.Blend("attack01");	
	}
	
	public virtual void Animation_Death() {
		animation.Blend("dead");	
	}
	
	public virtual void Animation_GetHit() {
		animation.Blend("gethit");	
	}
	public virtual void Animation_Stop() {
		animation.Stop();
	}
	
	public virtual void Main() {
	}
}
