/*
 * Configures the thief's thirty-five legacy clips and answers the messages Thief_AI sends. Most
 * handlers fade in one clip with Blend. Animation_Attack instead fades in knife_throw, waits for
 * its length, then sends ShootKnife to the same object, so the knife leaves only after the throw
 * motion finishes. Animation_Death stops every clip, plays Death01 to its end and destroys the
 * object. GetAnimationsList returns the name of every clip.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

public class Thief_Animation : MonoBehaviour
{

    public void Start ()
    {
        animation.wrapMode = WrapMode.Default; 
        
        // Layers descend from 35 for idle_01 to 1 for Death03 in the order listed, so earlier
        // entries take precedence over later ones when clips overlap.
        animation["idle_01"].layer = 35;
        animation["idle_02"].layer = 34;
        animation["walk_f"].layer = 33;
        animation["walk_back"].layer = 32;
        animation["walk_45_r"].layer = 31;
        animation["walk_45_L"].layer = 30;
        animation["run"].layer = 29;
        animation["run_45_r"].layer = 28;
        animation["run_45_l"].layer = 27;
        animation["crouch"].layer = 26;
        animation["crouch_w_f"].layer = 25;
        animation["crouch_w_b"].layer = 24;
        animation["crouch_w_45_l"].layer = 23;
        animation["_w_45_r"].layer = 22;
        animation["jump"].layer = 21;
        animation["jump_run"].layer = 20;
        animation["hit_01"].layer = 19;
        animation["hit_02"].layer = 18;
        animation["draw"].layer = 17;
        animation["withdraw"].layer = 16;
        animation["quick_stab"].layer = 15;
        animation["knife_throw"].layer = 14;
        animation["slashing_motions"].layer = 13;
        animation["Assassination_Stab"].layer = 12;
        animation["Defend"].layer = 11;
        animation["Take_out_the_bow"].layer = 10;
        animation["Put_away_the_bow"].layer = 9;
        animation["Draw_an_arrow"].layer = 8;
        animation["shot"].layer = 7;
        animation["Take_out_and_light"].layer = 6;
        animation["Douse_and_put_it_away"].layer = 5;
        animation["Throw_the_torch"].layer = 4;
        animation["Death01"].layer = 3;
        animation["Death02"].layer = 2;
        animation["Death03"].layer = 1;
        
        // Every clip, run included, is set to play once and stop rather than loop.
        animation["idle_01"].wrapMode = WrapMode.Once;
        animation["idle_02"].wrapMode = WrapMode.Once;
        animation["walk_f"].wrapMode = WrapMode.Once;
        animation["walk_back"].wrapMode = WrapMode.Once;
        animation["walk_45_r"].wrapMode = WrapMode.Once;
        animation["walk_45_L"].wrapMode = WrapMode.Once;
        animation["run"].wrapMode = WrapMode.Once;
        animation["run_45_r"].wrapMode = WrapMode.Once;
        animation["run_45_l"].wrapMode = WrapMode.Once;
        animation["crouch"].wrapMode = WrapMode.Once;
        animation["crouch_w_f"].wrapMode = WrapMode.Once;
        animation["crouch_w_b"].wrapMode = WrapMode.Once;
        animation["crouch_w_45_l"].wrapMode = WrapMode.Once;
        animation["_w_45_r"].wrapMode = WrapMode.Once;
        animation["jump"].wrapMode = WrapMode.Once;
        animation["jump_run"].wrapMode = WrapMode.Once;
        animation["hit_01"].wrapMode = WrapMode.Once;
        animation["hit_02"].wrapMode = WrapMode.Once;
        animation["draw"].wrapMode = WrapMode.Once;
        animation["withdraw"].wrapMode = WrapMode.Once;
        animation["quick_stab"].wrapMode = WrapMode.Once;
        animation["knife_throw"].wrapMode = WrapMode.Once;
        animation["slashing_motions"].wrapMode = WrapMode.Once;
        animation["Assassination_Stab"].wrapMode = WrapMode.Once;
        animation["Defend"].wrapMode = WrapMode.Once;
        animation["Take_out_the_bow"].wrapMode = WrapMode.Once;
        animation["Put_away_the_bow"].wrapMode = WrapMode.Once;
        animation["Draw_an_arrow"].wrapMode = WrapMode.Once;
        animation["shot"].wrapMode = WrapMode.Once;
        animation["Take_out_and_light"].wrapMode = WrapMode.Once;
        animation["Douse_and_put_it_away"].wrapMode = WrapMode.Once;
        animation["Throw_the_torch"].wrapMode = WrapMode.Once;
        animation["Death01"].wrapMode = WrapMode.Once;
        animation["Death02"].wrapMode = WrapMode.Once;
        animation["Death03"].wrapMode = WrapMode.Once;
    }
    
    public IEnumerator Animation_Attack ()
    {
        // Blend fades knife_throw in without cutting other clips off, so the previous motion eases
        // out.
        animation.Blend("knife_throw");
        // Holds back the throw for the clip's length in seconds, tying the knife's release to the
        // end of the animation.
        yield return new WaitForSeconds (animation["knife_throw"].length);
        // ShootKnife is defined in Thief_AI; DontRequireReceiver drops the message quietly if no
        // component on this object handles it.
        gameObject.SendMessage ("ShootKnife", SendMessageOptions.DontRequireReceiver);
    }
     
    public void Animation_Attack_Melee ()
    {
           // Only the slash is played here; Thief_AI has already dealt the damage through
           // MeleeAttack.
           animation.Blend("slashing_motions");
     }
     
     public void Animation_Run ()
    {
           animation.Blend("run");
     }
     
     public void Animation_Walk ()
    {
           animation.Blend("walk_f");
     }
     
     public void Animation_Eat ()
    {
           // Sent by Thief_AI while the thief rests near its home point.
           animation.Blend("idle_02");
     }
     
     public IEnumerator Animation_Death ()
    {
           // Stopping all clips first keeps higher-layer clips from overriding the death motion.
           animation.Stop();
           animation.Blend("Death01");
          yield return new WaitForSeconds (animation["Death01"].length);
           Destroy(gameObject);
     }

    public Array GetAnimationsList ()
    {
    
        Array list = new Array();
        
        foreach(AnimationState state in animation)
        {
                    // Unlike the snake scripts, no clip name is filtered out.
                    list.Add(state.name);
        }
         return list;
    }
}
