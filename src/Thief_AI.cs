/*
 * Drives a thief enemy on a NavMeshAgent with a cooldown, chase and return-home loop, choosing
 * between a melee slash and a thrown knife when in attack range. Melee damage is applied in the
 * same frame through MeleeAttack. The ranged path only asks the animation component to play its
 * throw; Thief_Animation sends ShootKnife back once the clip ends, and ShootKnife spawns the
 * projectile. After SetDeath, Update skips all of this.
 */
using UnityEngine;


 
public class Thief_AI : MonoBehaviour    
{      
    GameObject TargetHome;    
 
    public double AttackDistance = 2;    

    public double ChaseDistance = 10;    

    NavMeshAgent nav;
    
    bool isDead;
    
    public int damageToPlayer = 20;
    
    public bool lostSight = false;
    
    /// <summary>
    /// Dot-product bound used by both attack checks; -0.5 means the player is within 60 degrees of
    /// the thief's facing.
    /// </summary>
    public float viewAngleMax = -0.5f;
	
	public float viewAngleMin = -0.1f;
 
	/// <summary>
	/// Rigidbody prefab cloned by ShootKnife for each throw.
	/// </summary>
	public Rigidbody projectileKnife; // gameObject shooting
	public double projectileKnifeSpeed = 30; // speed of the projectile
	public Transform projectileKnifeSpawnPoint; // projectile spawn point
	
    public float attackTimer;
    
    public float coolDownTime = 5;
    
    public GameObject player;
   
    public void Start ()
    {
        player = GameObject.FindWithTag ("Player");  
        nav = (NavMeshAgent)transform.GetComponent(typeof(NavMeshAgent));
        TargetHome = new GameObject ();
        TargetHome.transform.position = transform.position;
    }
    
    public void SetDeath ()
    {
        isDead = true;
    }
    
    public void Update ()
    {
    
        if (!isDead) {
	
	    	// attack timer
			if (attackTimer > 0) attackTimer -= Time.deltaTime; else attackTimer = 0;
	      
	        // enemy sight
	        if (lostSight)
	            transform.LookAt (player.transform.position);
			  
			// distance between this gameobject and the player          
	        float dist = Vector3.Distance (player.transform.position, transform.position);
	        
	        // distance between this gameobject and TargetHome
            float homedist = Vector3.Distance (TargetHome.transform.position, transform.position);
	        
	        if (dist <= ChaseDistance) { // Chase
	            nav.SetDestination (player.transform.position);
	        } else{
	            nav.SetDestination (TargetHome.transform.position);
	        }
			
			if(dist < AttackDistance) // attack
            {
	    	   nav.Stop();
              // The cooldown gates both attack kinds, so neither repeats until the timer has
              // counted back down to 0.
              if (attackTimer == 0) {
                   // This branch already requires dist < AttackDistance, so the throw is reached
                   // only when AttackDistance is above 4; with the default of 2 every attack is
                   // melee.
                   if (dist >= 4) {
                   gameObject.SendMessage ("Animation_Attack", SendMessageOptions.DontRequireReceiver); // ranged
                   } else { 
                   gameObject.SendMessage ("Animation_Attack_Melee", SendMessageOptions.DontRequireReceiver); // melee
                   MeleeAttack(); //Do melee 
                   }
                   
                   attackTimer = coolDownTime;
	              }
            }
			else if (dist < ChaseDistance) //run
            {
             nav.Resume();
             gameObject.SendMessage ("Animation_Run", SendMessageOptions.DontRequireReceiver);
            }
            else if (dist > ChaseDistance) //return home
            {
	            nav.Stop();
                nav.Resume ();
				if (homedist < 1.5f) // idle near home
                 {  
					nav.Stop();
					// Thief_Animation answers Animation_Eat with its idle_02 clip.
					gameObject.SendMessage ("Animation_Eat", SendMessageOptions.DontRequireReceiver);
		         }
            }
        }
    } 
     
    public void MeleeAttack () // how to attack
    {    
		 Vector3 dir = (transform.position - player.transform.position).normalized;
		 float dot = Vector3.Dot(dir, transform.forward);
	
	    if (dot < viewAngleMax){ // is the player in front of the enemy(this)
	    lostSight = false;
	    player.SendMessage("UpdateHealth", damageToPlayer, SendMessageOptions.DontRequireReceiver);   
	    }
	    else
	    lostSight = true;
	}       

    public void ShootKnife () // how to attack
    {    
		 Vector3 dir = (transform.position - player.transform.position).normalized;
		 float dot = Vector3.Dot(dir, transform.forward);
	     
	    // The sight test only sets lostSight; the knife below is fired either way.
	    if (dot > viewAngleMin && dot < viewAngleMax){ // is the player in front of the enemy(this)
	            	    lostSight = false;}
	    else
	    lostSight = true;
	    
	     // The knife appears at the spawn point's position but takes the thief's rotation.
	     Rigidbody spawnedProjectile = (Rigidbody)Instantiate(projectileKnife, projectileKnifeSpawnPoint.transform.position, transform.rotation);
	     // TransformDirection turns local forward into world space, so with speed 30 the knife
	     // leaves at 30 units per second along the thief's facing.
	     spawnedProjectile.velocity = transform.TransformDirection (Vector3.forward * (float)projectileKnifeSpeed);   
	}       
}
