/*
 * Removes its own GameObject once destroyTime seconds have passed, five by default.
 */
using UnityEngine;

public class _explosionFire : MonoBehaviour
{
//InitializeVars
	public float destroyTime = 5;
	
	public void Start ()
	{
		Destroy(gameObject,destroyTime);
	}
	
	public void Update ()
	{
	
	}
}
