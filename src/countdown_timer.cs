/*
 * Counts seconds down on the GUIText once a second, starting after a one-second delay. At zero it
 * stops and sends the player UpdateHealth 200.
 */
using UnityEngine;

public class countdown_timer : MonoBehaviour
{
    public int seconds = 60;
    TextMesh textMesh;
    GameObject player;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindWithTag ("Player");
		
		guiText.text = seconds.ToString();
        InvokeRepeating("Countdown", 1, 1);
    }

    void Countdown()
    {
        // Decrements before comparing: from 60, the ticks show 59 down to 1 and the sixtieth tick
        // stops the countdown.
        if ((seconds -= 1) == 0)
        {
            CancelInvoke("Countdown");
			int damageToPlayer=200;	
			player.SendMessage("UpdateHealth",damageToPlayer,SendMessageOptions.DontRequireReceiver);
        }
        else
		guiText.text = "Time Left:" + seconds.ToString();
    }
}
