/*
 * Moves a coyote with a NavMeshAgent. It chases the player within 15 units, bites on a 5-second
 * cooldown within 4, walks back to its spawn point otherwise, and drinks once it is home. Start
 * caches the player, the agent and a home marker before the first Update. Each frame Update
 * chooses a destination and requests an animation by SendMessage name. Attack lands damage only
 * when the player is roughly in front, and otherwise sets lostSight so Update turns the coyote
 * toward the player.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class Coyote_AI : MonoBehaviour
{
    public virtual void Start()
    {
        this.player = GameObject.FindWithTag("Player");
        this.nav = ((NavMeshAgent)this.transform.GetComponent(typeof (NavMeshAgent)));
        this.TargetHome = new GameObject();
        this.TargetHome.transform.position = this.transform.position;
    }

    public virtual void SetDeath()
    {
        // After this, Update does nothing, so the coyote stops reacting for good.
        this.isDead = true;
    }

    public virtual void Update()
    {
        if (!this.isDead)
        {
            // The cooldown ticks down by frame time and is clamped to exactly 0, which the
            // equality test before attacking needs.
            if (!(this.attackTimer <= 0))
            {
                this.attackTimer -= Time.deltaTime;
            }
            else
            {
                this.attackTimer = 0;
            }

            if (this.lostSight)
            {
                this.transform.LookAt(this.player.transform.position);
            }

            float distance = Vector3.Distance(this.player.transform.position, this.transform.position);
            float distanceHome = Vector3.Distance(this.TargetHome.transform.position, this.transform.position);
            if (!(distance <= this.ChaseDistance))
            {
                this.nav.SetDestination(this.TargetHome.transform.position);
            }
            else
            {
                this.nav.SetDestination(this.player.transform.position);
            }

            if (!(distance >= this.AttackDistance))
            {
                this.nav.Stop();
                this.gameObject.SendMessage("Animation_Attack", SendMessageOptions.DontRequireReceiver);
                if (this.attackTimer == 0)
                {
                    this.Attack();
                    // The sound plays on every attack attempt, whether or not Attack lands the
                    // hit.
                    this.audio.Play();
                    this.attackTimer = this.coolDownTime;
                }
            }
            else
            {
                if (!(distance >= this.ChaseDistance))
                {
                    this.nav.Resume();
                    this.gameObject.SendMessage("Animation_Run", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    // A distance exactly equal to ChaseDistance passes neither test, so no
                    // movement or animation change is made that frame.
                    if (!(distance <= this.ChaseDistance))
                    {
                        this.nav.Stop();
                        this.nav.Resume();
                        this.gameObject.SendMessage("Animation_Walk", SendMessageOptions.DontRequireReceiver);
                        // Within 1.5 units of home the agent halts and the drinking animation
                        // replaces the walk requested just above.
                        if (!(distanceHome >= 1.5f))
                        {
                            this.nav.Stop();
                            this.gameObject.SendMessage("Animation_Eat", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
        }
    }

    public virtual void Attack()
    {
        Vector3 direction = (this.transform.position - this.player.transform.position).normalized;
        // The vector points from the player to the coyote, so facing the player straight on gives
        // -1, and turned away gives +1. Below -0.5 means within about 60 degrees of facing the
        // player.
        float AngleBetweenEnemyPlayer = Vector3.Dot(direction, this.transform.forward);
        if (!(AngleBetweenEnemyPlayer >= this.viewAngle))
        {
            this.lostSight = false;
            this.player.SendMessage("UpdateHealth", this.damageToPlayer, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            this.lostSight = true;
        }
    }

    public virtual void Main()
    {
    }

    private GameObject TargetHome;

    public double AttackDistance;

    public double ChaseDistance;

    private NavMeshAgent nav;

    private bool isDead;

    public int damageToPlayer;

    public bool lostSight;

    public float viewAngle;

    public Coyote_AI()
    {
        // The 4-unit attack range and 15-unit chase range are wider than the other enemies' 2 and
        // 10.
        this.AttackDistance = 4f;
        this.ChaseDistance = 15f;
        this.damageToPlayer = 20;
        this.viewAngle = -0.5f;
        this.coolDownTime = 5f;
    }

    public float attackTimer;

    public float coolDownTime;

    public GameObject player;
} // class Coyote_AI
