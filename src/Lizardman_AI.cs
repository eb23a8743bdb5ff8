/*
 * Drives an enemy that chases the player on the nav mesh while the player is within ChaseDistance
 * and walks back to where it started otherwise. Close enough, it attacks on a cooldown. Start
 * caches the player, the agent and an empty GameObject placed at the spawn position as home.
 * Update then runs each frame until SetDeath is called. Animations are picked by sending
 * Animation_* messages to this GameObject, which raise no error if nothing receives them. Attack
 * damages the player only when the player is in front of the enemy; otherwise it sets lostSight so
 * Update turns the enemy toward the player.
 */
using UnityEngine;

[System.Serializable]
public class Lizardman_AI : MonoBehaviour {
	
	GameObject TargetHome;
	public double AttackDistance = 2.0;
	public double ChaseDistance = 10.0f;

	UnityEngine.NavMeshAgent nav;
	bool isDead = false;
	public int damageToPlayer = 20;
	
	public bool lostSight;
	/// <summary>
	/// Threshold for the dot product in Attack; at -0.5 the player must be within about 60 degrees
	/// of the enemy's forward direction to be hit.
	/// </summary>
	public float viewAngle = -0.5f;	
	public float attackTimer;
	public float coolDownTime = 5f;
	public GameObject player;


	
	public virtual void Start() {
		player = GameObject.FindWithTag("Player");
		nav = (UnityEngine.NavMeshAgent)transform.GetComponent(typeof(UnityEngine.NavMeshAgent));
		TargetHome = new GameObject();
		TargetHome.transform.position = transform.position;
	}
	
	public virtual void SetDeath() {
		isDead = true;
	}
	
	public virtual void Update() {
		
		if(!isDead) {
			// The timer counts down by frame time; once it drops to or below zero, the next frame
			// sets it to exactly 0, which is what the check before Attack waits for.
			if (attackTimer > 0) 
			    attackTimer -= Time.deltaTime;
			else
				attackTimer = 0;
			
			if (lostSight)
				transform.LookAt(player.transform.position);
			
			float distance = UnityEngine.Vector3.Distance(player.transform.position, transform.position);
			float distanceToHome = UnityEngine.Vector3.Distance(TargetHome.transform.position, transform.position);
		// The destination is re-set every frame, so the agent tracks a moving player and falls
		// back to home as soon as the player leaves chase range.
		if (distance <= ChaseDistance)
				nav.SetDestination(player.transform.position);
			else 
				nav.SetDestination(TargetHome.transform.position);	
			
			if ( distance < AttackDistance) {
				nav.Stop();
				gameObject.SendMessage("Animation_Attack", SendMessageOptions.DontRequireReceiver);
				// With coolDownTime 5, a player standing inside AttackDistance is hit at most once
				// about every 5 seconds.
				if (attackTimer == 0) {
					Attack();
					audio.Play();
					attackTimer = coolDownTime;
				}
			} else if (distance < ChaseDistance) {
					nav.Resume();
					gameObject.SendMessage("Animation_Run", SendMessageOptions.DontRequireReceiver);
			} else if (distance > ChaseDistance) {
					nav.Stop();
					nav.Resume();
					gameObject.SendMessage("Animation_Walk", SendMessageOptions.DontRequireReceiver);
				// Within 1.5 units of home the agent halts and the idle eating pose plays.
				if (distanceToHome < 1.5) {
					nav.Stop();
					gameObject.SendMessage("Animation_Eat", SendMessageOptions.DontRequireReceiver);
				}
			}
		}			
	}
	
	public virtual void Attack() {
		UnityEngine.Vector3 targetDirection = (transform.position - player.transform.position).normalized;
        float lookingAt = UnityEngine.Vector3.Dot(targetDirection, transform.forward);
        if (lookingAt < viewAngle)
        {
            this.lostSight = false;		
			player.SendMessage("UpdateHealth", damageToPlayer, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            this.lostSight = true;
        }
	}

	
	public virtual void Main() {
	}
}
