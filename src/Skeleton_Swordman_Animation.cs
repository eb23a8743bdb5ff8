/*
 * Configures the skeleton's legacy Animation clips and handles each message the AI sends by fading
 * in a single clip with Blend. Animation_Death instead stops everything, plays the death clip to
 * its end and then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Skeleton_Swordman_Animation : MonoBehaviour   
{
    public void Start ()
    {
        animation.wrapMode = WrapMode.Default; 
        
        // Higher layers take precedence when clips overlap, so walk (6) outranks run and the
        // attacks, and Idle1 (0) is overridden by all others.
        animation["walk"].layer = 6;
        animation["run"].layer = 5;
        animation["attack1"].layer = 4;
        animation["attack2"].layer = 3;
        animation["death1"].layer = 2;
        animation["jump"].layer = 1;
        animation["gethit1"].layer = 1;
        animation["Idle1"].layer = 0;
        
        animation["Idle1"].wrapMode = WrapMode.Once;
        animation["walk"].wrapMode = WrapMode.Once;
        // Only run loops; every other clip plays once and then stops.
        animation["run"].wrapMode = WrapMode.Loop;
        animation["attack1"].wrapMode = WrapMode.Once;
        animation["attack2"].wrapMode = WrapMode.Once;
        animation["death1"].wrapMode = WrapMode.Once;
        animation["jump"].wrapMode = WrapMode.Once;
        animation["gethit1"].wrapMode = WrapMode.Once;
    }
    
    
    public void Animation_Stop ()
    {
           animation.Stop();
     }
     
    public void Animation_Attack ()
    {
           animation.Blend("attack1");
     }
     
     public void Animation_Walk ()
    {
           animation.Blend("walk");
     }
     
     public void Animation_Run ()
    {
           animation.Blend("run");
     }
     
     public void Animation_GetHit ()
    {
           animation.Blend("gethit1");
     }
     
     public IEnumerator Animation_Death ()
    {
           animation.Stop();
           animation.Blend("death1");
          // Waiting for the clip's own length lets the death animation finish before the object is
          // removed.
          yield return new WaitForSeconds (animation["death1"].length);
           Destroy(gameObject);
     }
     
     public void Animation_Idle ()
    {
           animation.Blend("Idle1");
     }   
}
