/*
 * Destroys its own object destroyTime seconds, 5 by default, after Start.
 */
using UnityEngine;

public class Spider2_Destroy_AcidBomb : MonoBehaviour
{
	public float destroyTime = 5;
	
	public void Start ()
	{
	   Destroy(gameObject, destroyTime);
	}
	
	public void Update ()
	{
	}
	
}
