/*
 * Receives the animation messages sent by the AI on the same object and blends the matching clips.
 * Animation_Death plays the Death clip, waits its length and then destroys the whole object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PigHead_Animations : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		
	}
		
	   public void Animation_Attack (){
      	animation.Blend("Attack1");		
    }
	
	    public void Animation_Idle (){
      	animation.Blend("Standby");			
    }
	
	   public void Animation_Run (){
      	animation.Blend("walk2");		
    }
	  
	  	   public void Animation_Walk (){
      	animation.Blend("walk");		
    }
	
	public void Animation_Eat ()
	{
		animation.Play("Standby");	

	}
	
		    public IEnumerator Animation_Death (){
			
			animation.Stop();
			animation.Blend("Death");
			
			yield return new WaitForSeconds(animation["Death"].length);
			
			Destroy(gameObject);

    }
}
