/*
 * Runs a goblin's dialog as an immediate-mode GUI. A Talk button floats above the goblin when the
 * player is near, and a three-step conversation asks for 5 mushrooms before revealing how to pass
 * a wall. isTalking switches between the floating button and the dialog box, while dialogCounter
 * holds the step and keeps it between conversations. Animation changes go out as SendMessage
 * calls, and the mushroom count comes from the Player_Inventory on the object tagged INVENTORY.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
using Random = UnityEngine.Random;

[Serializable]
public class GoblinShaman_AI : MonoBehaviour
{
    public virtual void Start()
    {
        this.player = GameObject.FindWithTag("Player");
        this.inventory = GameObject.FindWithTag("INVENTORY");
        this.gameObject.SendMessage("Animation_Happy", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        GUI.skin = this.customSkin;
        if (!this.isTalking)
        {
            if (this.player != null)
            {
                Camera cam = Camera.main;
                Vector2 offset = new Vector2(0f, 2f);
                // Vector2 (0, 2) converts to Vector3 (0, 2, 0), anchoring the button 2 units above
                // the goblin's pivot.
                Vector3 guiPos = cam.WorldToScreenPoint(this.transform.position + (Vector3)offset);
                float distance = Vector3.Distance(this.player.transform.position, this.transform.position);
                if (!(distance >= 3))
                {
                    // Screen points count y up from the bottom while GUI rects count down from the
                    // top, hence Screen.height minus guiPos.y. The button shows only within 3
                    // units.
                    if ((GUI.Button(new Rect(guiPos.x, Screen.height - guiPos.y, 140, 50), "Talk to Goblin")))
                    {
                        this.gameObject.SendMessage("Animation_Stop", SendMessageOptions.DontRequireReceiver);
                        this.gameObject.SendMessage("Animation_Talk", SendMessageOptions.DontRequireReceiver);
                        this.isTalking = true;
                    }
                }
            }

            return;
        }

        string dialog =
            ((string)
                RuntimeServices.Coerce(this.dialogArray[this.dialogCounter], typeof (string)));
        float dTop = Screen.height - 180;
        // On a 1280 by 720 screen dLeft is about 365.7 and dTop 540; the box is 460 wide and each
        // button sits at dLeft + 310, 150 wide and 40 high.
        float dLeft = Screen.width / 3.5f;
        int dWidth = 450;
        int dHeight = 150;
        Player_Inventory playerInventory =
            ((Player_Inventory)this.inventory.GetComponent(typeof (Player_Inventory)));
        if (this.dialogCounter == 0)
        {
            GUI.Box(new Rect(dLeft, dTop - 10, dWidth + 10, 120), string.Empty);
            GUI.Label(new Rect(dLeft + 10, dTop, dWidth, 100), dialog);
            if ((GUI.Button(new Rect((dLeft + dWidth - dHeight) + 10, dTop + 70, dHeight, 40), "I Accept")))
            {
                this.dialogCounter = 1;
            }
        }

        // The steps are separate ifs, not else-ifs, so a click that advances dialogCounter draws
        // the next step in the same pass.
        if (this.dialogCounter == 1)
        {
            int noOfMushrooms = playerInventory.getNumberOfMushroms();
            if (noOfMushrooms < 5)
            {
                // With 3 mushrooms this reads: Sorry! You only have 3 mushrooms. Comeback when you
                // have at least 5 mushrooms.
                string canPass =
                    RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition("Sorry! You only have ", noOfMushrooms),
                        " mushrooms. Comeback when you have at least 5 mushrooms.");
                GUI.Box(new Rect(dLeft, dTop - 10, dWidth + 10, 120), string.Empty);
                GUI.Label(new Rect(dLeft + 10, dTop, dWidth, 100), canPass);
                if ((GUI.Button(new Rect((dLeft + dWidth - dHeight) + 10, dTop + 70, dHeight, 40),
                    "I will be right back")))
                {
                    this.gameObject.SendMessage("Animation_Stop", SendMessageOptions.DontRequireReceiver);
                    this.gameObject.SendMessage("Animation_Happy", SendMessageOptions.DontRequireReceiver);
                    this.isTalking = false;
                    // Returning to step 0 makes the next talk repeat the offer, so the count is
                    // checked again after I Accept.
                    this.dialogCounter = 0;
                }
            }

            if (noOfMushrooms >= 5)
            {
                string canPass =
                    "To pass, all you have to do is throw a flint rock to the wall and the wall will explode!";
                GUI.Box(new Rect(dLeft, dTop - 10, dWidth + 10, 120), string.Empty);
                GUI.Label(new Rect(dLeft + 10, dTop, dWidth, 100), canPass);
                if ((GUI.Button(new Rect((dLeft + dWidth - dHeight) + 10, dTop + 70, dHeight, 40), "Thank You")))
                {
                    this.gameObject.SendMessage("Animation_Stop", SendMessageOptions.DontRequireReceiver);
                    this.gameObject.SendMessage("Animation_Happy", SendMessageOptions.DontRequireReceiver);
                    this.isTalking = false;
                    // Nothing moves the counter off 2, so every later talk opens on the rumor
                    // line.
                    this.dialogCounter = 2;
                }
            }
        }

        if (this.dialogCounter == 2)
        {
            GUI.Box(new Rect(dLeft, dTop - 10, dWidth + 10, 120), string.Empty);
            GUI.Label(new Rect(dLeft + 10, dTop, dWidth, 100),
                "I heard rumors that humans are hiding in the woods.");
            if ((GUI.Button(new Rect((dLeft + dWidth - dHeight) + 10, dTop + 70, dHeight, 40),
                "See you")))
            {
                this.isTalking = false;
            }
        }
    }

    public virtual void Main()
    {
        // Fills the three entries OnGUI reads by dialogCounter; entries 1 and 2 stay empty because
        // those steps draw their own text.
        this.dialogArray[0] =
            "Hello stranger. The pasage is blocked. If you give me 5 mushrooms I will tell you how to pass.";
        this.dialogArray[1] = string.Empty;
        this.dialogArray[2] = string.Empty;
    }

    public GUISkin customSkin;

    public GameObject player;

    public GameObject inventory;

    private bool isTalking;

    public Array dialogArray;

    public int dialogCounter;

    public string btnLabel;

    public GoblinShaman_AI()
    {
        this.dialogArray = new Array();
        this.btnLabel = "Give me some";
    }
} // class GoblinShaman_AI
