/*
 * Gives the goblin's four clips their own layers and loop modes, and answers the AI's messages.
 * Animation_Talk fades in talk and Animation_Happy fades in the looping uppercut clip.
 * Animation_Stop halts every clip so the next one starts from a stopped state.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GoblinShaman_Animation : MonoBehaviour
{
    public virtual void Start()
    {
        this.animation.wrapMode = WrapMode.Default;
        this.animation["death"].layer = 4;
        this.animation["uppercut"].layer = 3;
        this.animation["run"].layer = 2;
        this.animation["talk"].layer = 1;
        this.animation["death"].wrapMode = WrapMode.Once;
        this.animation["uppercut"].wrapMode = WrapMode.Loop;
        this.animation["run"].wrapMode = WrapMode.Loop;
        this.animation["talk"].wrapMode = WrapMode.Loop;
    }

    public virtual void Animation_Talk()
    {
        this.animation.Blend("talk");
    }

    public virtual void Animation_Happy()
    {
        this.animation.Blend("uppercut");
    }

    public virtual void Animation_Stop()
    {
        this.animation.Stop();
    }

    public virtual void Main()
    {
    }
} // class GoblinShaman_Animation
