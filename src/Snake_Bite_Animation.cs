/*
 * Plays the snake's single clip at a fifth of normal speed when told to attack, then sends Attack
 * to its own object three seconds later for whatever component deals the hit; Animation_Death
 * destroys the object at once.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

public class Snake_Bite_Animation : MonoBehaviour
{
    public void Start ()
    {
        animation.wrapMode = WrapMode.Once;
        animation["Take 001"].layer = 1;
        animation["Take 001"].speed = 0.2f;
    }
    
    public IEnumerator Animation_Attack ()
    {
        animation.Play("Take 001");
        yield return new WaitForSeconds (3);
        gameObject.SendMessage ("Attack", SendMessageOptions.DontRequireReceiver);
    }
    

    public void Animation_Death ()
    {
        Destroy(gameObject);
    }
    
    public Array GetAnimationsList ()
    {
    
        Array list = new Array();
        
        foreach(AnimationState state in animation)
        {
            // Clips named "mixamo.com" are left out of the returned list.
            if  (state.name != "mixamo.com"){
                    list.Add(state.name);
            }    
        }
         return list;
    }
}
