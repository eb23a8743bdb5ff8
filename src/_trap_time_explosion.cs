/*
 * Proximity trap: each frame, any Enemy-tagged object within 5 units gets damageToEnemy through
 * updateHealth, an explosion spawns and the trap disarms.
 */
using UnityEngine;

public class _trap_time_explosion : MonoBehaviour
{
	public GameObject explosionPrefab;
	public int	damageToEnemy = 50;

	public void Start ()
	{

	}
	
	public void Update ()
	{
	
		ApplyDamageToClosestEnemies();
	
	}
	
	public void ApplyDamageToClosestEnemies(){
			 GameObject[] allClosestEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
			 
		      for (int i = 0; i < allClosestEnemies.Length; i++) {
		          float distance	= Vector3.Distance(allClosestEnemies[i].transform.position, transform.position);
		          if (distance < 5) {
		          		
		          		allClosestEnemies[i].SendMessage("updateHealth", damageToEnemy, SendMessageOptions.DontRequireReceiver);
		          		
		          		Instantiate(explosionPrefab, transform.position, transform.rotation);
		          		// The loop still finishes this frame, so every enemy in range is hit and
		          		// spawns its own explosion.
		          		DetonateEnabled();
		          		
		          }
		          
		      }
	}
	
	
	public void DetonateEnabled(){
	// Disabling stops later Update calls during the three seconds before the object is removed.
	Destroy(gameObject, 3);
	enabled = false;
	}
}
