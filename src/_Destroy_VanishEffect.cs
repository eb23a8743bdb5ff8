/*
 * Destroys its own GameObject destroyTime seconds after it starts, five by default.
 */
using UnityEngine;

public class _Destroy_VanishEffect : MonoBehaviour
{
	public float destroyTime = 5;
	
	public void Start ()
	{
		Destroy (gameObject, destroyTime);
	}
	
	public void Update ()
	{
	
	}
}
