/*
 * Runs the scorpion's guard behaviour. It chases the player with a NavMeshAgent while inside
 * ChaseDistance and otherwise returns to where it spawned. In attack range it halts, plays its
 * attack and applies damage whenever the cooldown has run out and the player is in front of it.
 * Animation is driven only through messages, so any component on the object with matching method
 * names reacts.
 */
using UnityEngine;

[System.Serializable]
public class Scorpion_AI : MonoBehaviour 
{
	private GameObject TargetHome;
	
	public double AttackDistance = 2.0;
	public double ChaseDistance = 10.0;
	
	private NavMeshAgent nav;
	
	private bool isDead = false;
	public int damageToPlayer = 20;
	
	public bool lostSight = false;
	public float viewAngle = -0.5f;
	
	public float attackTimer;
	public float coolDownTime = 5;
	
	public GameObject player;
	
	public void Start() {
			
		player = GameObject.FindWithTag("Player");
		nav = (NavMeshAgent)transform.GetComponent(typeof(NavMeshAgent));
		
		// A new empty object records the spawn point as a fixed return target.
		TargetHome = new GameObject();
		TargetHome.transform.position = transform.position;
	}

	public void SetDeath() {
		
		isDead = true;
	}
	
	// Update is called once per frame
	public void Update ()
	{	
	
		if(!isDead){
			
			// A negative remainder is reset to 0 one frame later; only then can the next attack
			// fire.
			if (attackTimer > 0){
				attackTimer -= Time.deltaTime;
			}else{
				attackTimer = 0;		
			}		
				
			if(lostSight)
				transform.LookAt(player.transform.position);	
			
			var TargetDistance = Vector3.Distance (player.transform.position, transform.position);
			var HomeDistance = Vector3.Distance (TargetHome.transform.position, transform.position);
			
			//If Player gets out of AI ChaseDistance, stay home.
			if(TargetDistance > ChaseDistance){ 
				nav.SetDestination(TargetHome.transform.position);
			}else{
				nav.SetDestination(player.transform.position);
			}
			
			//If player gets in attack range, stop and play attack animation (Or even sight?)
			if(TargetDistance <= AttackDistance)
			{
				nav.Stop();
				gameObject.SendMessage("Animation_Attack",SendMessageOptions.DontRequireReceiver);
				
				if (attackTimer == 0) { 
				Attack();	//Attack
				attackTimer = coolDownTime;
				}
			//Else, if the player gets outs of nav agent attack distance, resume moving towards player		
			}else if(TargetDistance <= ChaseDistance)
			{
				nav.Resume();
				gameObject.SendMessage("Animation_Run",SendMessageOptions.DontRequireReceiver);
			}
		 	 else if(TargetDistance >= ChaseDistance)
			{
				// Reached only beyond ChaseDistance. Stop then Resume keeps the agent heading
				// home, and within 1.5 units of home it stops and sends the Eat message.
				nav.Stop();
				nav.Resume();
				gameObject.SendMessage("Animation_Walk",SendMessageOptions.DontRequireReceiver);
				
				if(HomeDistance < 1.5){
					nav.Stop();
					gameObject.SendMessage("Animation_Eat",SendMessageOptions.DontRequireReceiver);
				}
			}		
			
		}
							
	}
	
	 public void Attack ()
    {
  	
		var heading = transform.position - player.transform.position;
    	// A dot below viewAngle means the player lies within the frontal cone. A miss sets
    	// lostSight so Update keeps turning toward the player.
    	var dot = Vector3.Dot(heading.normalized, transform.forward);
		if (dot < viewAngle) {
			
			lostSight = false;
   			player.SendMessage("UpdateHealth",damageToPlayer,SendMessageOptions.DontRequireReceiver);
        }else{
			lostSight = true;	
		}						
    }		
}
