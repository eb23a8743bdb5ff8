/*
 * Works like ButtonO but for one action. Each Update counts its timers down and shows
 * onTapTexture1. Any touch that hits the GUITexture shows onTapTexture2 and, once attackTimer is
 * zero, calls Jump and restarts a cooldown of coolDownTime seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundaryU
{
	public Vector2 min= Vector2.zero;
	public Vector2 max= Vector2.zero;
}

public class ButtonU : MonoBehaviour
{
    Rect touchZone;
    public bool touchPad;

    Vector2 guiCenter;
    Rect defaultRect;
    BoundaryU guiBoundary = new BoundaryU();
    Vector2 guiTouchOffset;
    public Texture2D onTapTexture1;
    public Texture2D onTapTexture2;

	GUITexture gui;
	
	public GameObject player;
	public float attackTimer = 0.0f;
	public float coolDownTime = 2.0f;


	//Tipos ataque
	double attackTimer_BlowGun = 0.0f;
	double coolDownTimer_BlowGun = 2.0f;

	double attackTimer_RockThrow = 0.0f;
	double coolDownTimer_RockThrow = 2.5f;
	
	// Use this for initialization
	void Start()
	{
		player = GameObject.FindWithTag("Player"); 
		
		gui = (GUITexture)GetComponent (typeof(GUITexture));		
		defaultRect = gui.pixelInset;
		
		if (touchPad) {
			if (gui.texture)
				touchZone = defaultRect;
		}
		else {
			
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

	void Update()
	{
		// Clamping to exactly zero lets the == 0 test pass. A timer that overshoots below zero is
		// snapped back on the next frame, so readiness comes one frame late.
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
		
		
		guiTexture.texture = onTapTexture1;
		for (int i=0; i<count; i++) 
		{
			
			Touch touch = Input.GetTouch(i);		
			
			
			if (gui.HitTest(touch.position)) {
				// When several touches hit in one frame, the button fires only once. The first
				// touch sets attackTimer, so the rest only change the texture.
				if (attackTimer == 0)
				{

					Jump();
					attackTimer = coolDownTime;
				}
				
				guiTexture.texture = onTapTexture2;
				

				
			}	
		}		
	}
	
	/// <summary>
	/// Sends only the kick animation message. DontRequireReceiver means nothing fails if the player
	/// has no handler.
	/// </summary>
	public void Jump (){
		player.SendMessage("PlayAnimation_Kick",SendMessageOptions.DontRequireReceiver);
	}
}
