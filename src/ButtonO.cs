/*
 * Turns touches on a GUITexture into player attacks. Each Update counts the cooldown timers down
 * to zero, shows onTapTexture1, then tests every touch against the texture. A hit shows
 * onTapTexture2 and, if the shared attackTimer is zero, calls PlayerAction and restarts the
 * cooldown. PlayerAction chooses which messages to send the player from weaponSelected, and
 * Player_Inventory changes that value by sending setWeapon.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundaryO
{
	public Vector2 min= Vector2.zero;
	public Vector2 max= Vector2.zero;
}

public class ButtonO : MonoBehaviour
{
    Rect touchZone;

    public bool touchPad;
    Vector2 guiCenter;
    Rect defaultRect;
    BoundaryO guiBoundary = new BoundaryO();
    Vector2 guiTouchOffset;
    public Texture2D onTapTexture1;
    public Texture2D onTapTexture2;

	GUITexture gui;
	
	public GameObject player;
	/// <summary>
	/// Seconds left before a tap can act again. Zero means ready, and the exact comparisons with
	/// zero depend on Update snapping the timer to zero.
	/// </summary>
	public float attackTimer = 0.0f;
	public float coolDownTime = 2.0f;


	//Tipos ataque
	double attackTimer_BlowGun = 0.0f;
	double coolDownTimer_BlowGun = 2.0f;

	double attackTimer_RockThrow = 0.0f;
	/// <summary>
	/// A rock throw needs this timer at zero as well as attackTimer. With a touch held from time 0,
	/// a throw sets 2 s and 2.5 s. At 2 s PlayerAction finds 0.5 left here and does nothing, but
	/// attackTimer still restarts, so the next throw comes at 4 s.
	/// </summary>
	double coolDownTimer_RockThrow = 2.5f;


	//weapons 1 = fist 2 = wood club 3 = bone club 4 = skull club 6 = flint rock
	public int weaponSelected=1;
	// Use this for initialization
	void Start()
	{
		setWeapon (1);
		player = GameObject.FindWithTag("Player"); 
		
		gui = (GUITexture)GetComponent (typeof(GUITexture));		
		defaultRect = gui.pixelInset;
		
		if (touchPad) {
			if (gui.texture)
				touchZone = defaultRect;
		}
		else {

			// For an inset at x=10, y=20, 100 by 60: offset (50,30), centre (60,50), boundary x
			// from -40 to 60. The boundary is built around the inset's corner, not its centre.
			guiTouchOffset.x = defaultRect.width * 0.5f;    
			guiTouchOffset.y = defaultRect.height * 0.5f;   

			guiCenter.x = defaultRect.x + guiTouchOffset.x; 
			guiCenter.y = defaultRect.y + guiTouchOffset.y;

			guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
			guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
			guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
			guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;

		}

		}


	public void setWeapon (int weapon)
	{
				weaponSelected = weapon;
	}

	void Update()
	{
		if(attackTimer > 0)
			attackTimer -= Time.deltaTime;
		else
			attackTimer = 0;


		if(attackTimer_BlowGun > 0)
			attackTimer_BlowGun -= Time.deltaTime;
		else
			attackTimer_BlowGun = 0;

		if(attackTimer_RockThrow > 0)
			attackTimer_RockThrow -= Time.deltaTime;
		else
			attackTimer_RockThrow = 0;
	

		 

		int count = Input.touchCount;
		

			// Reset every frame, so the pressed texture shows only in frames where a touch hits
			// the button.
			guiTexture.texture = onTapTexture1;
			for (int i=0; i<count; i++) 
			{
			
			Touch touch = Input.GetTouch(i);		
			
				
				if (gui.HitTest(touch.position)) {
				if (attackTimer == 0)
					{
						PlayerAction();
						attackTimer = coolDownTime;
					}
					guiTexture.texture = onTapTexture2;
				
				}	
			}
		
	}

	/// <summary>
	/// Weapon 1 punches, 2 to 4 swing a club, and 6 throws a stone. Any other value sends nothing.
	/// </summary>
	public void PlayerAction (){
		if (weaponSelected == 1) 
		{
			player.SendMessage("PlayAnimation_Punch",SendMessageOptions.DontRequireReceiver);
			player.SendMessage("MeleeAttack",weaponSelected,SendMessageOptions.DontRequireReceiver);										
		}
		
		if (weaponSelected == 2 ||weaponSelected == 3 ||weaponSelected == 4 ) 
		{ 
			player.SendMessage("PlayAnimation_Club",SendMessageOptions.DontRequireReceiver);		
			player.SendMessage("MeleeAttack",weaponSelected,SendMessageOptions.DontRequireReceiver);										
		}
		
		if(weaponSelected == 6 && attackTimer_RockThrow == 0)
		{
			player.SendMessage ("StoneThrow", SendMessageOptions.DontRequireReceiver);
			player.SendMessage ("PlayAnimation_StoneThrow", SendMessageOptions.DontRequireReceiver);
			attackTimer_RockThrow = coolDownTimer_RockThrow;
		}
	}
	}
