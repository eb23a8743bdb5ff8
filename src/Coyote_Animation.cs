/*
 * Configures the coyote model's legacy Animation clips and maps each message from the AI to a
 * clip, so Animation_Eat plays drinking. Start places every clip on its own layer, walk highest at
 * 9 and angry lowest at 1, and sets all of them to play once. Animation_Death spawns the
 * deathExplosion prefab at the current pose, plays the death clip, waits for its length and
 * destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Coyote_Animation : MonoBehaviour
{
    public virtual void Start()
    {
        this.animation.wrapMode = WrapMode.Default;
        this.animation["walk"].layer = 9;
        this.animation["run"].layer = 8;
        this.animation["jump"].layer = 7;
        this.animation["idle"].layer = 6;
        this.animation["gethit"].layer = 5;
        this.animation["drinking"].layer = 4;
        this.animation["death"].layer = 3;
        this.animation["attack"].layer = 2;
        this.animation["angry"].layer = 1;
        this.animation["walk"].wrapMode = WrapMode.Once;
        this.animation["run"].wrapMode = WrapMode.Once;
        this.animation["jump"].wrapMode = WrapMode.Once;
        this.animation["idle"].wrapMode = WrapMode.Once;
        this.animation["gethit"].wrapMode = WrapMode.Once;
        this.animation["drinking"].wrapMode = WrapMode.Once;
        this.animation["death"].wrapMode = WrapMode.Once;
        this.animation["attack"].wrapMode = WrapMode.Once;
        this.animation["angry"].wrapMode = WrapMode.Once;
    }

    public virtual void Animation_Attack()
    {
        this.animation.Blend("attack");
    }

    public virtual void Animation_Walk()
    {
        this.animation.Blend("walk");
    }

    public virtual void Animation_Run()
    {
        this.animation.Blend("run");
    }

    public virtual void Animation_Eat()
    {
        // Play starts drinking at once with no fade, unlike the Blend calls above.
        this.animation.Play("drinking");
    }

    public virtual void Animation_GetHit()
    {
        this.animation.Blend("gethit");
    }

    public virtual IEnumerator Animation_Death()
    {
        this.animation.Stop();
        // The explosion is a separate spawned object at this position and rotation, so it remains
        // after the coyote is destroyed below.
        UnityEngine.Object.Instantiate(this.deathExplosion, this.transform.position, this.transform.rotation);
        this.animation.Play("death");
        yield return new WaitForSeconds(this.animation["death"].length);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Animation_Idle()
    {
        // Coyote_AI never sends Animation_Idle; at home it asks for Animation_Eat instead.
        this.animation.Play("idle");
    }

    public virtual Array GetAnimationsList()
    {
        Array animationsList = new Array();
        // Collects the name of each clip state in enumeration order.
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

    public Transform deathExplosion;
} // class Coyote_Animation
