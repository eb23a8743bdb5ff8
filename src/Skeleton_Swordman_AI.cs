/*
 * Drives a melee enemy with a NavMeshAgent. Each frame while it is alive, it counts down an attack
 * cooldown and measures its distance to the object tagged Player and to a home point recorded at
 * spawn. It then attacks in range, chases within ChaseDistance, or walks back home and idles.
 * Animation is requested by SendMessage to sibling components such as Skeleton_Swordman_Animation.
 * Attack damages only a player inside a frontal cone. Once SetDeath is called, Update skips all of
 * this work.
 */
using UnityEngine;


 
public class Skeleton_Swordman_AI : MonoBehaviour    
{      
    /// <summary>
    /// Empty object created in Start at the spawn position; it is never moved afterwards, so it
    /// stays the fixed return point.
    /// </summary>
    GameObject TargetHome;    
 
    public double AttackDistance = 2;    

    public double ChaseDistance = 10;    

    NavMeshAgent nav;
    
    bool isDead;
    
    public int damageToPlayer = 20;
    
    public bool lostSight = false;
    
    /// <summary>
    /// Threshold for the dot product in Attack; -0.5 admits a player within 60 degrees of the
    /// enemy's forward direction.
    /// </summary>
    public float viewAngle = -0.5f;
 
    /// <summary>
    /// Seconds left before another hit may land; Update counts it down and clamps it to exactly 0
    /// so the equality test below can pass.
    /// </summary>
    public float attackTimer;
    
    public float coolDownTime = 5;
    
    public GameObject player;
    
    /// <summary>
    /// Lets Animation_Stop go out only once per entry into attack range; it is reset when the enemy
    /// starts running again.
    /// </summary>
    public bool animationStopped = false;
    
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
	    	  if (!animationStopped) {
                     // DontRequireReceiver drops the message silently if no component on this
                     // object defines the method.
                     gameObject.SendMessage("Animation_Stop", SendMessageOptions.DontRequireReceiver);
                     animationStopped = true;
                }  
	          gameObject.SendMessage ("Animation_Attack", SendMessageOptions.DontRequireReceiver);    
	    	   // Worked case: with coolDownTime 5 the timer may reach -0.006 after a frame; the
	    	   // next frame resets it to 0 and this test passes, so hits come about every 5
	    	   // seconds while the player stays in range.
	    	   if (attackTimer == 0) {
                  Attack();
	    	      attackTimer = coolDownTime;
	              }
            }
			else if (dist < ChaseDistance) //run
            {
             nav.Resume();
             animationStopped = false;
             gameObject.SendMessage ("Animation_Run", SendMessageOptions.DontRequireReceiver);
            }
            else if (dist > ChaseDistance) //return home
            {
	            nav.Stop();
                // Stop followed by Resume leaves the agent moving toward home, the destination
                // already set above.
                nav.Resume ();
              
				// Within 1.5 units of the spawn point the agent halts and idles; farther away it
				// keeps walking with no animation message sent.
				if (homedist < 1.5f) // idle near home
                 {  
					nav.Stop();
					gameObject.SendMessage ("Animation_Idle", SendMessageOptions.DontRequireReceiver);
		         }
            }
        }
    } 
     
    public void Attack () // how to attack
    {    
		 Vector3 dir = (transform.position - player.transform.position).normalized;
		// dot = -1 when the player is right in front of the enemy and dot = 1 when the player is right behind the enemy
		 float dot = Vector3.Dot(dir, transform.forward);
	     
	    // With viewAngle -0.5 the hit lands only when the player is within 60 degrees of the
	    // facing; otherwise lostSight makes Update turn the enemy toward the player every frame
	    // until a later hit succeeds.
	    if (dot < viewAngle){ // is the player in front of the enemy(this)
	    lostSight = false;
	    player.SendMessage("UpdateHealth", damageToPlayer, SendMessageOptions.DontRequireReceiver);   
	    }
	    else
	    lostSight = true;
	}         
}
