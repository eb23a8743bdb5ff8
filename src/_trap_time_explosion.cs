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
			 
		      GameObject closestEnemies = null;
		      for (int i = 0; i < allClosestEnemies.Length; i++) {
		          float distance	= Vector3.Distance(allClosestEnemies[i].transform.position, transform.position);
		          Vector3 dir		= (transform.position - allClosestEnemies[i].transform.position).normalized;
		          float dot		= Vector3.Dot(dir, transform.forward);
		          if (distance < 5) {
		          		
		          		GameObject Go = allClosestEnemies[i];
		          		Go.SendMessage("updateHealth", damageToEnemy, SendMessageOptions.DontRequireReceiver);
		          		
		          		Instantiate(explosionPrefab, transform.position, transform.rotation);
		          		DetonateEnabled();
		          		
		          }
		          
		      }
	}
	
	
	public void DetonateEnabled(){
	Destroy(gameObject, 3);
	enabled = false;
	}
}
