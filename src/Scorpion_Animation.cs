/*
 * Configures the scorpion's legacy Animation clips in Start and answers the AI's messages by
 * blending them. Animation_Death plays a death clip, waits its length and destroys the object.
 * GetAnimationsList collects every clip name on the component. Run and Walk both blend the same
 * walk clip.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Scorpion_Animation : MonoBehaviour {

	// Use this for initialization
	public void Start (){
		
			// Default wrap covers any clip not set below; all fourteen named clips are switched to
			// Once further down, so none of them loops.
			animation.wrapMode= WrapMode.Default;
		
					// Every clip gets its own layer, 13 down to 0. When clips on different layers
					// play at once, the higher layer takes its blend weight first. Each name must
					// exist on the component, or the indexer yields null and Start throws.
					animation["walk"].layer = 13;

			animation["strafe_left"].layer = 12;
		

		animation["strafe_right"].layer = 11;
		

		
		animation["attack_1"].layer = 10;
		animation["death_1"].layer = 9;
		
		animation["attack_2"].layer = 8;
		
		
		animation["attack_3"].layer = 7;
		animation["death_2"].layer = 6;
		
		animation["death_3"].layer = 5;
		
		
		animation["idle_1"].layer = 4;
		animation["idle_2"].layer = 3;
		
		animation["gethit_1"].layer = 2;
		animation["gethit_2"].layer = 1;
		
		animation["jump"].layer = 0;
	
		//Still some setting up

				animation["walk"].wrapMode = WrapMode.Once;

		animation["strafe_left"].wrapMode = WrapMode.Once;
		

		animation["strafe_right"].wrapMode = WrapMode.Once;

		
		animation["attack_1"].wrapMode = WrapMode.Once;
		
		animation["death_1"].wrapMode = WrapMode.Once;
		
		animation["attack_2"].wrapMode = WrapMode.Once;
		
		animation["attack_3"].wrapMode = WrapMode.Once;
		
		animation["death_2"].wrapMode = WrapMode.Once;
		
		animation["death_3"].wrapMode = WrapMode.Once;
		
		animation["idle_1"].wrapMode = WrapMode.Once;
		animation["idle_2"].wrapMode = WrapMode.Once;
		
		animation["gethit_1"].wrapMode = WrapMode.Once;
		animation["gethit_2"].wrapMode = WrapMode.Once;
		
		animation["jump"].wrapMode = WrapMode.Once;
		
	}
	
    public IEnumerator Animation_Death (){
		
			animation.Stop();
			animation.Blend("death_1");
			
			yield return new WaitForSeconds(animation["death_1"].length);
			
			Destroy(gameObject);
    }
	
	   public void Animation_Attack (){
		
      	animation.Blend("attack_1");		
		
    }
	   public void Animation_Run (){
      	animation.Blend("walk");		
    }
	  
	  	   public void Animation_Walk (){
      	animation.Blend("walk");		
    }
	
	public void Animation_Eat ()
	{
		animation.Blend("idle_2");	
	}
	
	//Function called to get list of available animations for further use - 6.06
	public UnityScript.Lang.Array GetAnimationsList (){
		
		UnityScript.Lang.Array names = new UnityScript.Lang.Array();
		foreach (AnimationState state in animation) {
			names.Add(state.name);
		}
		return names;	//Returns names of available animations
	}
}
