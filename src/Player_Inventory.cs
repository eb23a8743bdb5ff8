/*
 * Holds the player's item counts and draws the in-game HUD. Start finds the held-item objects, the
 * player, the ButtonO-tagged attack button and the level loader by tag, and OnGUI then uses them
 * without checks, so each must exist. Each weapon button shows one held item, hides the rest and
 * sends setWeapon with a number that ButtonO's PlayerAction understands. CurrentLevel decides
 * which clubs can be used. Time is frozen for the pause menu, the map and the end of the stone
 * hunt, and the pause flag is passed to LoadLevelWithProgressBar on every GUI pass.
 */
using UnityEngine;
using System.Collections;

public class Player_Inventory : MonoBehaviour
{
    /// <summary>
    /// OnGUI compares this value as text through ToString, so renaming a member changes which
    /// buttons each level shows.
    /// </summary>
    public enum levelEnum { OrkForest, DesertCity, DesertCrossing};
    public levelEnum CurrentLevel;
    private GameObject playerHolder;
    private GameObject player;
    public GUISkin customSkin;

    //Audio
    public AudioSource AudioFlask;
    public AudioSource AudioMushroom;
    public AudioSource AudioTrap;

    //Inventory textures

    public Texture btnHands;
    public Texture btnClub;
    public Texture btnClubLocked;
    public Texture btnClubBone;
    public Texture btnClubBoneLocked;
    public Texture btnClubWood;
    public Texture btnBlowGun;
    public Texture btnFlintRock;
    public Texture btnWaterFlask;
    public Texture btnDiamonsLeft;
    public Texture btnMushroms;
    public Texture btnMap;
    public Texture btnTraps;
    public Texture btnMainMenu;

    //weapons
    private GameObject ClubWood;
    private GameObject ClubSkull;
    private GameObject ClubBone;
    private GameObject BlowGun;
    private GameObject FlintRock;
    private GameObject WaterFlask;

    /// <summary>
    /// Stones needed in OrkForest before StonesCollected loads. It also sets the cap used by
    /// setNumberOfMagicStones.
    /// </summary>
    public int StonesToCollect = 10;
 
    //For the pause menu
    private GameObject loadLevelSync;
    private LoadLevelWithProgressBar loadLevelSyncScript;
  
    public int NumberOfWaterFlasks = 2;
    public int NumberOfMagicStones;
    public int NumberOfMushroms;
    public int NumberOfTraps;
    public bool showPauseMenu;
 
  	// Use this for initialization
    void Start()
    {
        // The object tagged ButtonO receives the setWeapon messages, so the weapon numbers here
        // must match ButtonO's PlayerAction cases.
        playerHolder = GameObject.FindWithTag("ButtonO");
        player = GameObject.FindWithTag("Player");

        ClubWood = GameObject.FindWithTag("ClubWood");
        ClubSkull = GameObject.FindWithTag("ClubSkull");
        ClubBone = GameObject.FindWithTag("ClubBone");
        BlowGun = GameObject.FindWithTag("BlowGun");
        FlintRock = GameObject.FindWithTag("FlintRock");
        WaterFlask = GameObject.FindWithTag("WaterFlask");

        //load level pause menu
        loadLevelSync = GameObject.FindWithTag("LOADLEVELSYNC");
        loadLevelSyncScript = (LoadLevelWithProgressBar)loadLevelSync.GetComponent(typeof(LoadLevelWithProgressBar));

    }

    /// <summary>
    /// Adds rather than sets: with 2 flasks, a call with 3 gives 5. A negative value subtracts,
    /// with no floor at zero.
    /// </summary>
    public void setNumberOfWaterFlasks(int numOfWater) 
    {
        NumberOfWaterFlasks += numOfWater;
    }

    public int getNumberOfWaterFlasks() 
    {
        return NumberOfWaterFlasks;
    }

    /// <summary>
    /// Subtracts the argument: passing 2 with 5 mushrooms leaves 3, and the result may go negative.
    /// </summary>
    public void setNumberOfMushroms(int substract)
    {
        NumberOfMushroms -= substract;
    }

    public int getNumberOfMushroms()
    {
        return NumberOfMushroms;
    }
    public int getNumberOfMagicStones()
    {
        return NumberOfMagicStones;
    }
    /// <summary>
    /// Overwrites the count only while it is at most StonesToCollect + 5. With the default of 10, a
    /// count of 16 or more ignores further calls.
    /// </summary>
    public void setNumberOfMagicStones(int ms)
    {
        if (NumberOfMagicStones <= (StonesToCollect+5) )
            NumberOfMagicStones = ms;

    }

    /// <summary>
    /// A coroutine, so it must be started with StartCoroutine. It plays the type's sound unless
    /// already playing, adds n and floors the count at zero; for example, 1 flask with n = -3 gives
    /// 0. An unknown type changes nothing, and MagicStone plays no sound.
    /// </summary>
    public IEnumerator updateItem(int n, string type)
    {
        if (type == "WaterFlask")
        {
            if (!AudioFlask.isPlaying)
                AudioFlask.Play();
            NumberOfWaterFlasks += n;
            if (NumberOfWaterFlasks < 0)
                NumberOfWaterFlasks = 0;
          
        }
        else if (type == "MagicStone")
        {
            NumberOfMagicStones += n;
            if (NumberOfMagicStones < 0)
                NumberOfMagicStones = 0;
        }
        else if (type == "Mushroom")
        {
            if (!AudioMushroom.isPlaying)
                AudioMushroom.Play();
            
            // WaitForSeconds uses scaled time, so while timeScale is 0 the mushroom change waits
            // until time resumes.
            yield return new WaitForSeconds(1);
            NumberOfMushroms += n;
            if (NumberOfMushroms < 0)
                NumberOfMushroms = 0;
        }
        else if (type == "Trap")
        {
            if (!AudioTrap.isPlaying)
                AudioTrap.Play();
            NumberOfTraps += n;
            if (NumberOfTraps < 0)
                NumberOfTraps = 0;
        }
    }
    /// <summary>
    /// Zero clears the flag and restores time. Any other value only sets the flag, and OnGUI
    /// freezes time on its next pass.
    /// </summary>
    public void setShowPauseMenu (int val)
	{
          if (val == 0)
          {
              showPauseMenu = false;
              Time.timeScale = 1;
          }
          else 
              showPauseMenu = true;
	}

  	void OnGUI()
  	{
         GUI.skin = customSkin;   
  
        // Checked at the start of every GUI pass. Once true, no HUD is drawn and time stays at 0
        // while the loader brings up StonesCollected.
        if (NumberOfMagicStones >= StonesToCollect  && CurrentLevel.ToString() == "OrkForest")
        {
        
          Time.timeScale = 0;
  	      loadLevelSyncScript.SetProgressBar(true);
          loadLevelSyncScript.LoadLevel("StonesCollected");
        }
        else
        {
          // Left-column buttons are 80 by 60 and 70 px apart: hands at 50, wood 120, bone 190,
          // skull club 260, flint 330, traps 400.
          int offsetX =80;
          int offsetY =60;
          int handsY = 50;
          int clubWoodY = handsY + offsetY + 10;            
          int clubBoneY =clubWoodY + offsetY + 10;
          int clubY = clubBoneY + offsetY + 10;
          int flintRockY = clubY + offsetY + 10;
          int trapsY = flintRockY + offsetY + 10;
  
            //1 - Hands  
            if (GUI.Button(new Rect(10, handsY, offsetX, offsetY), btnHands))
            {
                // Fists show no held item, so every renderer is hidden. The other weapon buttons
                // repeat this pattern with one renderer left on.
                ClubWood.renderer.enabled = false;
                ClubSkull.renderer.enabled = false;
                ClubBone.renderer.enabled = false;
                BlowGun.renderer.enabled = false;
                FlintRock.renderer.enabled = false;
                WaterFlask.renderer.enabled = false;

                   playerHolder.SendMessage("setWeapon", 1, SendMessageOptions.DontRequireReceiver);
            }
            
            //2 wood
            if (GUI.Button(new Rect(10, clubWoodY, offsetX, offsetY), btnClubWood))
            {
                ClubWood.renderer.enabled = true;
                ClubSkull.renderer.enabled = false;
                ClubBone.renderer.enabled = false;
                BlowGun.renderer.enabled = false;
                FlintRock.renderer.enabled = false;
                WaterFlask.renderer.enabled = false;

                playerHolder.SendMessage("setWeapon", 2, SendMessageOptions.DontRequireReceiver);
            }
  
           
  
           // In OrkForest both upper clubs show locked textures, and their buttons do nothing.
           if (CurrentLevel.ToString() == "OrkForest"  )
           {
              {
                 if (GUI.Button (new Rect (10,clubBoneY,offsetX,offsetY), btnClubBoneLocked)) {
                 }

                 if (GUI.Button(new Rect(10, clubY, offsetX, offsetY), btnClubLocked))
                 {
                 }
              }
           }
  
           // DesertCity unlocks the bone club (weapon 3) and keeps the skull club locked.
           if (CurrentLevel.ToString() == "DesertCity")
           {
              if (GUI.Button (new Rect (10,clubBoneY,offsetX,offsetY), btnClubBone))
               {
                   ClubWood.renderer.enabled = false;
                   ClubSkull.renderer.enabled = false;
                   ClubBone.renderer.enabled = true;
                   BlowGun.renderer.enabled = false;
                   FlintRock.renderer.enabled = false;
                   WaterFlask.renderer.enabled = false;
                   
                   playerHolder.SendMessage("setWeapon",3,SendMessageOptions.DontRequireReceiver);
               }   

              if (GUI.Button (new Rect (10,clubY,offsetX,offsetY), btnClubLocked))
               {
               }   
            }
  
           // DesertCrossing unlocks both clubs. The skull club button turns on ClubSkull and sends
           // weapon 4.
           if (CurrentLevel.ToString() == "DesertCrossing")
           {
              if (GUI.Button (new Rect (10,clubBoneY,offsetX,offsetY), btnClubBone))
               {
                   ClubWood.renderer.enabled = false;
                   ClubSkull.renderer.enabled = false;
                   ClubBone.renderer.enabled = true;
                   BlowGun.renderer.enabled = false;
                   FlintRock.renderer.enabled = false;
                   WaterFlask.renderer.enabled = false;
                   playerHolder.SendMessage("setWeapon",3,SendMessageOptions.DontRequireReceiver);
               }   

              if (GUI.Button (new Rect (10,clubY,offsetX,offsetY), btnClub))
               {
                   ClubWood.renderer.enabled = false;
                   ClubSkull.renderer.enabled = true;
                   ClubBone.renderer.enabled = false;
                   BlowGun.renderer.enabled = false;
                   FlintRock.renderer.enabled = false;
                   WaterFlask.renderer.enabled = false;
                   playerHolder.SendMessage("setWeapon",4,SendMessageOptions.DontRequireReceiver);
               }   

           }
           
           

           //FlintRock
           if (GUI.Button (new Rect (10,flintRockY,offsetX,offsetY), btnFlintRock))
           {
   			    ClubWood.renderer.enabled = false;
   			    ClubSkull.renderer.enabled = false;
   			    ClubBone.renderer.enabled = false;
   			    BlowGun.renderer.enabled = false;
   			    FlintRock.renderer.enabled = true;
                WaterFlask.renderer.enabled = false;
               // ButtonO treats weapon 6 as a rock throw. No button sends 5.
               playerHolder.SendMessage("setWeapon",6,SendMessageOptions.DontRequireReceiver);
           }

         // Botones para manejar ingame menu

            if (GUI.Button(new Rect(Screen.width - (offsetX * 1), 1, offsetX, offsetY), btnMainMenu))
                showPauseMenu = true;


            // Evaluated every pass. While the flag is set, time is frozen and the pause menu is
            // drawn. Resume in LoadLevelWithProgressBar clears it through setShowPauseMenu(0), and
            // the else branch then hides the menu.
            if (showPauseMenu == true)
            {
                Time.timeScale = 0;
                loadLevelSyncScript.ShowPauseMenu(true);
            }
            else
            {
                loadLevelSyncScript.ShowPauseMenu(false);
            }

              // Waterflask
           if (GUI.Button (new Rect (Screen.width-(offsetX*1),140,offsetX,offsetY), btnWaterFlask))
           {
               // Drinking needs at least one flask. It shows only the flask and sends UpdateHealth
               // with -20, the opposite sign of the damage the countdown timers send. It then
               // lowers the count by one through updateItem, which also plays the flask sound.
               if (NumberOfWaterFlasks > 0)
               {
                   ClubWood.renderer.enabled = false;
                   ClubSkull.renderer.enabled = false;
                   ClubBone.renderer.enabled = false;
                   BlowGun.renderer.enabled = false;
                   FlintRock.renderer.enabled = false;
                   WaterFlask.renderer.enabled = true;
                   player.SendMessage("Animation_Drink", SendMessageOptions.DontRequireReceiver);
                   player.SendMessage("UpdateHealth", -20, SendMessageOptions.DontRequireReceiver);
                   StartCoroutine(updateItem(-1, "WaterFlask"));
               }
           }
           // Concatenating with an empty string turns the count into label text.
           GUI.Label (new Rect(Screen.width-(offsetX*1)+35,180-5,20,20), string.Empty+NumberOfWaterFlasks);

           //Traps
           if (GUI.Button (new Rect (10,trapsY,offsetX,offsetY), btnTraps))
           {
               // Traps are counted down here directly, not through updateItem, so placing one
               // plays no trap sound.
               if (NumberOfTraps > 0)
               {
                   ClubWood.renderer.enabled = false;
                   ClubSkull.renderer.enabled = false;
                   ClubBone.renderer.enabled = false;
                   BlowGun.renderer.enabled = false;
                   FlintRock.renderer.enabled = false;
                   WaterFlask.renderer.enabled=false;
                   NumberOfTraps--;
                   player.SendMessage("Animation_PlaceTrap", SendMessageOptions.DontRequireReceiver);
                   player.SendMessage("PlaceTrap", SendMessageOptions.DontRequireReceiver);
               }
           }
           GUI.Label (new Rect(45,trapsY+35,20,20), string.Empty+NumberOfTraps);


         //Diamons Left
           if (GUI.Button ( new Rect(Screen.width-(offsetX*3),1,offsetX,offsetY), btnDiamonsLeft))
           {
           }
           // The stone counter sits under the third button from the right. That button has no
           // action.
           GUI.Label(new Rect(Screen.width - (offsetX * 3) + 35, 35, 20, 20), string.Empty + NumberOfMagicStones);

        //Mushrooms
          if (CurrentLevel.ToString() == "OrkForest" || CurrentLevel.ToString() == "DesertCrossing")
          {
              // The mushroom counter shows only in OrkForest and DesertCrossing, and its button
              // does nothing.
              if (GUI.Button(new Rect(Screen.width - (offsetX * 2), 1, offsetX, offsetY), btnMushroms))
              {
              }
              GUI.Label(new Rect(Screen.width - (offsetX * 2) + 35, 35, 20, 20), string.Empty + NumberOfMushroms);


              //Map
              if (GUI.Button(new Rect(Screen.width - (offsetX * 1), 70, offsetX, offsetY), btnMap))
              {
                  // MiniMap
                  GameObject MiniMapGuiVariable = GameObject.Find("MiniMapCamera");
                  // The map button toggles the MiniMapCamera, found by name on each click. Showing
                  // it freezes time and sends setMiniMapEnable 1; hiding it restores time and
                  // sends 0. This button appears only in the two levels above.
                  if (((Camera)MiniMapGuiVariable.GetComponent(typeof(Camera))).enabled == true)
                  {
                      ((Camera)MiniMapGuiVariable.GetComponent(typeof(Camera))).enabled = false;
                      MiniMapGuiVariable.SendMessage("setMiniMapEnable", 0, SendMessageOptions.DontRequireReceiver);
                      Time.timeScale = 1;
                  }
                  else
                  {
                      ((Camera)MiniMapGuiVariable.GetComponent(typeof(Camera))).enabled = true;
                      MiniMapGuiVariable.SendMessage("setMiniMapEnable", 1, SendMessageOptions.DontRequireReceiver);
                      Time.timeScale = 0;
                  }
              }
          }
        }
  	}
  
    /// <summary>
    /// Destroys the on-screen control objects by their scene names. Each must exist when this runs,
    /// since Find returns null for a missing name.
    /// </summary>
    public void DestroyMobileControls()
    {
        GameObject objectToFind = GameObject.Find("Player Relative Controls");
        Destroy(objectToFind.gameObject);

        objectToFind = GameObject.Find("ButtonO");
        Destroy(objectToFind.gameObject);

        objectToFind = GameObject.Find("ButtonU");
        Destroy(objectToFind.gameObject);
    }
}
