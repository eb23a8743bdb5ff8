using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Ork_Teen_Animation_Mobile : MonoBehaviour
{
	
	public AudioSource AudioFootStep;
	public bool isDead;
	// Use this for initialization
	public virtual void  Start ()
	{
	animation.wrapMode= WrapMode.Once;
		//Every animation is on different layer, thats how animation blending works
		animation ["Drink"].layer = 12;
		animation ["stonethrow2"].layer = 11;
		animation ["trap"].layer = 10;
		animation ["stonethrow"].layer = 9;
		animation ["Club"].layer = 8;
		animation ["hit"].layer = 7;
		animation ["Kick2"].layer = 6;
		animation ["Jump"].layer = 5;
		animation ["run2"].layer = 4;
		animation ["Punch"].layer = 2;
		animation ["Idle"].layer = 0;
		animation ["Die"].layer = -1;
		
		//Still some setting up
		animation["Die"].wrapMode = WrapMode.Once;
		animation["Drink"].wrapMode = WrapMode.Once;
		animation["Drink"].speed = 1.2f;
		animation["stonethrow2"].wrapMode = WrapMode.Once;
		animation["trap"].wrapMode = WrapMode.Once;
		animation["stonethrow"].wrapMode = WrapMode.Once;
		animation["Club"].wrapMode = WrapMode.Once;
		animation["hit"].wrapMode = WrapMode.Once;
		animation["Idle"].wrapMode = WrapMode.Once;
		animation["Jump"].wrapMode = WrapMode.Once;
		animation["Kick2"].wrapMode = WrapMode.Once;
		animation["Punch"].wrapMode = WrapMode.Once;
		animation["run2"].wrapMode = WrapMode.Once;
			
	}
	
    public virtual IEnumerator Animation_Die ()
    {
		isDead = true;
        animation.Play("Die");
		yield return new WaitForSeconds(animation["Die"].length);
		animation.Stop();
    }
	    public virtual void  Animation_Idle ()
    {

			if(!animation.IsPlaying("run2") && !isDead)				
	        	animation.Play("Idle");
    }
	    public virtual void  Animation_Run ()
    {
		if(!isDead)
		{
			if(!animation.IsPlaying("run2"))		
				animation.Stop("Idle");
     	   	animation.Blend("run2");
			
			if(!AudioFootStep.isPlaying)
				AudioFootStep.Play(); 	
		}
    }
	public virtual void  PlayAnimation_Punch()
	{
		if(!isDead)
		animation.Blend("Punch");
	}
	public virtual void  PlayAnimation_Club ()
	{
		if(!isDead)
		animation.Blend("Club");
	}
	public virtual void  PlayAnimation_Kick ()
	{
			if(!isDead)
			animation.Blend("Kick2");
	}
	public virtual void  PlayAnimation_StoneThrow ()
	{
			if(!isDead)
			animation.Blend("stonethrow");
	}
	    public virtual IEnumerator Animation_Drink ()
    {
			if(!isDead)
			animation.Blend("Drink");
		yield return new WaitForSeconds(animation["Drink"].length);
		if(!isDead)
		animation.Stop();
    }
		    public virtual void  Animation_PlaceTrap ()
    {
		if(!isDead)
			animation.Blend("trap");
    }
		    public virtual void  Animation_Jump ()
    {
		if(!isDead)
			animation.Blend("Jump");
    }
	public virtual void Animation_Stop()
	{
			animation.Stop();
	}
	
	//Function called to get list of available animations for further use - 6.06
		public virtual UnityScript.Lang.Array GetAnimationsList ()
	{
		UnityScript.Lang.Array names = new UnityScript.Lang.Array();
		foreach (AnimationState state in animation) {
			names.Add(state.name);
		}
		return names;	//Returns names of available animations. When you name your new animations, do not use names given in the function of Animation Clips that belong of Ork. Ie. "Drink", "stonethrow2", "trap", "stonethrow", "Club", "hit", "Kick2", "Jump", "run2", "Punch", "Idle", "Die"
	}
}
