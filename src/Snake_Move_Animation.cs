/*
 * Loops the snake's single clip at a twentieth of normal speed and can list its clip names,
 * skipping any clip named "mixamo.com".
 */
using UnityEngine;
using UnityScript.Lang;

public class Snake_Move_Animation : MonoBehaviour
{

    public void Start ()
    {
        animation.wrapMode = WrapMode.Loop;
        animation["Take 001"].layer = 1;
        animation["Take 001"].speed = 0.05f;
    }
    
    public Array GetAnimationsList ()
    {
    
        Array list = new Array();
        
        foreach(AnimationState state in animation)
        {
            if  (state.name != "mixamo.com"){
                    list.Add(state.name);
            }    
        }
         return list;
    }
}
