/*
 * Sets up the skeleton's clip layers and wrap modes and turns the AI's messages into clip blends.
 * The ranged attack waits for its draw clip to finish before telling the AI to shoot, and death
 * destroys the object after its clip.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Skeleton_Archer_Animation : MonoBehaviour {

	// Use this for initialization
	public void  Start (){

					animation.wrapMode= WrapMode.Default;		
	animation["walk"].layer = 6;
		animation["run"].layer = 5;
		animation["attack1"].layer = 4;
		animation["attack-archer1"].layer = 3;
		animation["death1"].layer = 2;
		// jump and gethit1 share layer 1, so they split weight with each other rather than one
		// overriding the other.
		animation["jump"].layer = 1;
		animation["gethit1"].layer = 1;
		
		animation["Idle1"].layer = 0;
	
		//Still some setting up
				animation["Idle1"].wrapMode = WrapMode.Once;
		animation["walk"].wrapMode = WrapMode.Once;
		// run is the only looping clip; all the others stop after one pass.
		animation["run"].wrapMode = WrapMode.Loop;
		
		animation["attack1"].wrapMode = WrapMode.Once;
		
		animation["attack-archer1"].wrapMode = WrapMode.Once;
		
		animation["death1"].wrapMode = WrapMode.Once;
		
		animation["jump"].wrapMode = WrapMode.Once;
		
		animation["gethit1"].wrapMode = WrapMode.Once;
		
	}
	
	public void Animation_Stop()
	{
			animation.Stop();
	
	}
	
	   public void Animation_Attack_Melee ()
    {
		
		animation.Blend("attack1");
		
    }
	
	   public IEnumerator Animation_Attack (){
			animation.Blend("attack-archer1");
			// The arrow is released only after the full attack-archer1 length, so its timing
			// follows the clip.
			yield return new WaitForSeconds(animation["attack-archer1"].length);
			gameObject.SendMessage("ShootArrow",SendMessageOptions.DontRequireReceiver);
			
    }
	  
	  	   public void Animation_Walk (){
      	animation.Blend("walk");		
    }
	
	   public void Animation_Run (){
      	animation.Blend("run");		
    }
		
	public void Animation_GetHit (){
		
		animation.Blend("gethit1");	
	}
	
	    public IEnumerator Animation_Death (){
			
			animation.Stop();
			animation.Blend("death1");
			
			yield return new WaitForSeconds(animation["death1"].length);
			
			Destroy(gameObject);

    }
	    public void Animation_Idle (){
		
				animation.Blend("Idle1");	
		
    }
}
