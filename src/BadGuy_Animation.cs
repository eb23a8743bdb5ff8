/*
 * Sets up the enemy model's legacy Animation clips and provides one method per message name the AI
 * sends, each fading in a single clip. Start puts every clip on its own layer, with taunt highest
 * at 14 and idle lowest at 1, so higher clips take weight first when several play. It also makes
 * every clip play once except walk_loop and run_loop. Animation_Death stops everything, fades in
 * the death clip, waits for its length and destroys the whole object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class BadGuy_Animation : MonoBehaviour
{
    public virtual void Start()
    {
        this.animation.wrapMode = WrapMode.Default;
        this.animation["taunt"].layer = 14;
        this.animation["cheer"].layer = 13;
        this.animation["death"].layer = 12;
        this.animation["recover"].layer = 11;
        this.animation["walk"].layer = 10;
        this.animation["walk_loop"].layer = 9;
        this.animation["run"].layer = 8;
        this.animation["run_loop"].layer = 7;
        this.animation["jump"].layer = 6;
        this.animation["attack01"].layer = 5;
        this.animation["attack02"].layer = 4;
        this.animation["hit"].layer = 3;
        this.animation["attack03"].layer = 2;
        this.animation["idle"].layer = 1;
        // Idle, walk and run are the clips the message methods fade in, and they play once per
        // start rather than looping.
        this.animation["idle"].wrapMode = WrapMode.Once;
        this.animation["walk"].wrapMode = WrapMode.Once;
        this.animation["walk_loop"].wrapMode = WrapMode.Loop;
        this.animation["run"].wrapMode = WrapMode.Once;
        this.animation["run_loop"].wrapMode = WrapMode.Loop;
        this.animation["jump"].wrapMode = WrapMode.Once;
        this.animation["attack01"].wrapMode = WrapMode.Once;
        this.animation["attack02"].wrapMode = WrapMode.Once;
        this.animation["hit"].wrapMode = WrapMode.Once;
        this.animation["attack03"].wrapMode = WrapMode.Once;
        this.animation["taunt"].wrapMode = WrapMode.Once;
        this.animation["cheer"].wrapMode = WrapMode.Once;
        this.animation["death"].wrapMode = WrapMode.Once;
        this.animation["recover"].wrapMode = WrapMode.Once;
    }

    public virtual void Animation_Attack()
    {
        // Blend fades the clip toward full weight over a short default time without stopping the
        // other clips.
        this.animation.Blend("attack01");
    }

    public virtual void Animation_Walk()
    {
        this.animation.Blend("walk");
    }

    public virtual void Animation_Run()
    {
        this.animation.Blend("run");
    }

    public virtual void Animation_GetHit()
    {
        this.animation.Blend("hit");
    }

    public virtual IEnumerator Animation_Death()
    {
        // Stopping every clip first leaves death playing alone, and waiting its length lets it
        // finish before the object and its components are destroyed.
        this.animation.Stop();
        this.animation.Blend("death");
        yield return new WaitForSeconds(this.animation["death"].length);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Animation_Idle()
    {
        this.animation.Blend("idle");
    }

    public virtual Array GetAnimationsList()
    {
        // Collects the name of each clip state on the Animation component into a UnityScript
        // Array, in enumeration order.
        Array animationsList = new Array();
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.animation);
        while (enumerator.MoveNext())
        {
            AnimationState anim = (AnimationState)enumerator.Current;
            animationsList.Add(anim.name);
            UnityRuntimeServices.Update(enumerator, anim);
        }

        return animationsList;
    }

    public virtual void Main()
    {
    }
} // class BadGuy_Animation
