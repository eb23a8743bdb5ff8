/*
 * Sets up the spider's legacy Animation clips and answers the messages Spider2_AI sends, each by
 * fading in one clip. Walking and running share the move clip, and eating and idling share Idle.
 * Animation_Death stops all clips, plays death to its end, spawns the deathExplosion prefab at the
 * spider's pose and then destroys the spider.
 */
using UnityEngine;
using System.Collections;

public class Spider2_Animation : MonoBehaviour   
{
	public Transform deathExplosion;
	
    public void Start ()
    {
        animation.wrapMode = WrapMode.Default; 
        
        // Layers run from Idle at 9, which outranks every other clip, down to death at 1.
        animation["Idle"].layer = 9;
        animation["move"].layer = 8;
        animation["move_loop"].layer = 7;
        animation["attack1"].layer = 6;
        animation["attack2"].layer = 5;
        animation["jump"].layer = 4;
        animation["damage1"].layer = 3;
        animation["damage2"].layer = 2;
        animation["death"].layer = 1;
        
        // Every clip is set to play once and stop rather than loop.
        animation["Idle"].wrapMode = WrapMode.Once;
        animation["move"].wrapMode = WrapMode.Once;
        animation["move_loop"].wrapMode = WrapMode.Once;
        animation["attack1"].wrapMode = WrapMode.Once;
        animation["attack2"].wrapMode = WrapMode.Once;
        animation["jump"].wrapMode = WrapMode.Once;
        animation["damage1"].wrapMode = WrapMode.Once;
        animation["damage2"].wrapMode = WrapMode.Once;
        animation["death"].wrapMode = WrapMode.Once;
    }
    
    
     public void Animation_Attack ()
    {
           animation.Blend("attack1");
     }
     
     public void Animation_Walk ()
    {
           animation.Blend("move");
     }
     
     public void Animation_Run ()
    {
           animation.Blend("move");
     }
     
     public void Animation_Eat ()
    {
           animation.Blend("Idle");
     }
     
     public void Animation_GetHit ()
    {
           animation.Blend("gethit");
     }
     
     public IEnumerator Animation_Death ()
    {
           animation.Stop();
           animation.Blend("death");
          yield return new WaitForSeconds (animation["death"].length);
		  // The explosion is spawned before Destroy so it takes the spider's last position and
		  // rotation.
		  Instantiate(deathExplosion, transform.position, transform.rotation);
           Destroy(gameObject);
		  
     }
     
     public void Animation_Idle ()
    {
           animation.Blend("Idle");
     }
}
