/*
 * Configures the deer model's legacy Animation clips and fades in one clip per message name the AI
 * sends, with Animation_Eat playing Eat_Drink. Start gives each of the eight clips its own layer,
 * Idle highest at 8 and Run lowest at 1, and sets all of them to play once. Animation_Death spawns
 * the deathExplosion prefab, fades in Death, waits for the clip's length and then destroys the
 * object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Deer_Animation : MonoBehaviour
{
    public virtual void Start()
    {
        this.animation.wrapMode = WrapMode.Default;
        this.animation["Idle"].layer = 8;
        this.animation["Eat_Drink"].layer = 7;
        this.animation["Rest"].layer = 6;
        this.animation["Attack"].layer = 5;
        this.animation["Death"].layer = 4;
        this.animation["Walk"].layer = 3;
        this.animation["Trot"].layer = 2;
        this.animation["Run"].layer = 1;
        this.animation["Idle"].wrapMode = WrapMode.Once;
        this.animation["Eat_Drink"].wrapMode = WrapMode.Once;
        this.animation["Rest"].wrapMode = WrapMode.Once;
        this.animation["Attack"].wrapMode = WrapMode.Once;
        this.animation["Death"].wrapMode = WrapMode.Once;
        this.animation["Walk"].wrapMode = WrapMode.Once;
        this.animation["Trot"].wrapMode = WrapMode.Once;
        this.animation["Run"].wrapMode = WrapMode.Once;
    }

    public virtual void Animation_Attack()
    {
        this.animation.Blend("Attack");
    }

    public virtual void Animation_Run()
    {
        this.animation.Blend("Run");
    }

    public virtual void Animation_Walk()
    {
        this.animation.Blend("Walk");
    }

    public virtual void Animation_Eat()
    {
        this.animation.Blend("Eat_Drink");
    }

    public virtual IEnumerator Animation_Death()
    {
        // Stopping every clip first means Death fades in from a still pose rather than mixing with
        // Run or Attack.
        this.animation.Stop();
        // The explosion is its own object at the deer's position and rotation, so it outlives the
        // Destroy below.
        UnityEngine.Object.Instantiate(this.deathExplosion, this.transform.position, this.transform.rotation);
        this.animation.Blend("Death");
        yield return new WaitForSeconds(this.animation["Death"].length);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual Array GetAnimationsList()
    {
        // Returns the name of each clip state on the Animation component, in enumeration order.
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

    public Transform deathExplosion;
} // class Deer_Animation
