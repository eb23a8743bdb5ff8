/*
 * Sends the player damageToPlayer through UpdateHealth every 20 one-second ticks, until seconds
 * reaches zero and the repeating call stops.
 */
using UnityEngine;

public class countdown_timer_dehydration : MonoBehaviour
{
    public int seconds = 7200; //2hrs
	GameObject player;
	public int damageToPlayer = 20;
	int nextDamageTime;
	
    // Use this for initialization
	void Start()
    {
		// From 7200 the first hit lands at 7180, 20 s after start, then at 7160 and so on.
		nextDamageTime = seconds-20;
		player = GameObject.FindWithTag ("Player");
        InvokeRepeating("Countdown", 1, 1);
    }

    void Countdown()
    {
        if ((seconds -= 1) == 0)
        {
            CancelInvoke("Countdown");
        }
		else if (seconds == nextDamageTime)
		{
			player.SendMessage("UpdateHealth",damageToPlayer,SendMessageOptions.DontRequireReceiver);
			nextDamageTime = seconds-20;
		}
			
    }
}
