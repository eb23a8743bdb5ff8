/*
 * Draws an editor gizmo at the object's position, taking its color and shape from two enum fields
 * matched by name.
 */
using System;
using UnityEngine;

[Serializable]
public class gizmos_colors : MonoBehaviour
{
    public virtual void OnDrawGizmos()
    {
        // Any color name other than Red, Green, Blue or Yellow leaves Gizmos.color as it was last
        // set.
        if (this.color.ToString() == "Red")
        {
            Gizmos.color = Color.red;
        }
        else
        {
            if (this.color.ToString() == "Green")
            {
                Gizmos.color = Color.green;
            }
            else
            {
                if (this.color.ToString() == "Blue")
                {
                    Gizmos.color = Color.blue;
                }
                else
                {
                    if (this.color.ToString() == "Yellow")
                    {
                        Gizmos.color = Color.yellow;
                    }
                }
            }
        }

        if (this.shape.ToString() == "Cube")
        {
            // The 2-unit cube and the radius-1 sphere share one width, so switching shape keeps
            // the marker's size; other shape names draw nothing.
            Gizmos.DrawCube(this.transform.position, new Vector3(2, 2, 2));
        }
        else
        {
            if (this.shape.ToString() == "Sphere")
            {
                Gizmos.DrawSphere(this.transform.position, 1f);
            }
        }
    }

    public virtual void Main()
    {
    }

    public ColorEnum color;

    public ShapeEnum shape;
} // class gizmos_colors
