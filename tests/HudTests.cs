/*
 * Checks the in-game HUD, inventory, mobile buttons, mini maps, timers and level exit triggers by
 * building levels through Scene.Run and reading renderer, camera, label and timeScale state
 * afterwards. Most tests start from Scene.Hud, a prepared level script whose CurrentLevel setting
 * Hud rewrites, so one HUD layout is tested under several levels. Recorder.On lists the messages
 * an object receives, in order, which is how player damage, attacks and trap placement are
 * checked. The timer tests treat 30 frames as one second: 30 frames tick the countdown down by
 * one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests
{
    /// <summary>
    /// Calls Scene.Script on each use, so it refers to the inv object of the scene built most
    /// recently.
    /// </summary>
    static Player_Inventory Inventory { get { return Scene.Script<Player_Inventory>("inv"); } }

    static string Shown()
    {
        // One flag per held-item renderer in this order; "100000" means only the wooden club is
        // visible, "000000" bare hands.
        return string.Concat(new[] { "clubWood", "clubSkull", "clubBone", "blowGun", "flintRock", "waterFlask" }
            .Select(o => Scene.Script<Renderer>(o).enabled ? "1" : "0"));
    }

    static void Press(string button)
    {
        Scene.Run("click " + button + "\nframes 1");
    }

    static string Hud(string level)
    {
        // Only CurrentLevel varies between builds; the trailing frame lets the HUD draw once
        // before any click.
        return Scene.Hud.Replace("CurrentLevel=OrkForest", "CurrentLevel=" + level) + "frames 1\n";
    }

    [Fact]
    public void WeaponButtonsShowTheWeaponAndArmButtonO()
    {
        Scene.Run(Hud("OrkForest"));
        ButtonO buttonO = Scene.Script<ButtonO>("ButtonO");
        // Button to weaponSelected: ClubWood 2, ClubBone 3, Club 4, FlintRock 6, Hands 1; the
        // locked buttons leave the previous choice in place.
        Press("ClubWood");
        Assert.Equal(("100000", 2), (Shown(), buttonO.weaponSelected));
        Press("FlintRock");
        Assert.Equal(("000010", 6), (Shown(), buttonO.weaponSelected));
        Press("Hands");
        Assert.Equal(("000000", 1), (Shown(), buttonO.weaponSelected));
        Press("ClubBoneLocked");
        Press("ClubLocked");
        Assert.Equal(("000000", 1), (Shown(), buttonO.weaponSelected));

        // DesertCity still draws the locked club but makes the bone club usable; DesertCrossing
        // makes the skull club usable.
        Scene.Run(Hud("DesertCity"));
        Assert.True(Scene.Drew("Button", "ClubLocked"));
        Press("ClubBone");
        Assert.Equal(("001000", 3), (Shown(), Scene.Script<ButtonO>("ButtonO").weaponSelected));

        Scene.Run(Hud("DesertCrossing"));
        Press("Club");
        Assert.Equal(("010000", 4), (Shown(), Scene.Script<ButtonO>("ButtonO").weaponSelected));
    }

    [Fact]
    public void WaterFlaskAndTrapButtonsUseWhatIsLeft()
    {
        Scene.Run(Hud("OrkForest"));
        Recorder player = Recorder.On("player");
        // One trap is given so that the second Traps press finds none left.
        Inventory.NumberOfTraps = 1;
        Press("WaterFlask");
        Assert.Equal("000001", Shown());
        Assert.Contains("Drink", Scene.Playing("player"));
        Assert.True(Scene.Script<AudioSource>("sounds").isPlaying);
        // The flask label reads 1 after one drink; three presses send only two UpdateHealth -20
        // messages, so the third press finds no flask.
        Assert.True(Scene.Drew("Label", "1"));
        Press("WaterFlask");
        Press("WaterFlask");
        Assert.Equal(0, Inventory.NumberOfWaterFlasks);
        Press("Traps");
        Press("Traps");
        Assert.Equal(0, Inventory.NumberOfTraps);
        Assert.Contains("trap", Scene.Playing("player"));
        // Drinking sends UpdateHealth -20 and a trap sends PlaceTrap; two trap presses with one
        // trap produce a single PlaceTrap.
        Assert.Equal(new[] { "UpdateHealth -20", "UpdateHealth -20", "PlaceTrap" }, player.got);
    }

    [Fact]
    public void MapButtonSwitchesTheMiniMapAndTime()
    {
        // MiniMap_Dungeon is added to the HUD's MiniMapCamera so the Map button has icons to show.
        Scene.Run(Hud("OrkForest") + "add MiniMapCamera MiniMap_Dungeon texture=texture:Icon textureExit=texture:Exit textureWater=texture:Water\n");
        Press("Map");
        Assert.True(Scene.Script<Camera>("MiniMapCamera").enabled);
        // Opening the map enables its camera and freezes time; the icon draws on the next frame
        // while time stays at 0, and closing restores timeScale 1 and stops the drawing.
        Assert.Equal(0, Time.timeScale);
        Scene.Run("frames 1");
        Assert.True(Scene.Drew("Box", "Icon"));
        Assert.Equal(0, Time.timeScale);
        Press("Map");
        Assert.False(Scene.Script<Camera>("MiniMapCamera").enabled);
        Assert.Equal(1, Time.timeScale);
        Scene.Run("frames 1");
        Assert.False(Scene.Drew("Box", "Icon"));
    }

    [Fact]
    public void MenuButtonPausesUntilResume()
    {
        Scene.Run(Hud("DesertCity"));
        // Menu sets timeScale to 0 and draws Resume; one frame after Resume the button is gone and
        // time runs at 1 again.
        Press("Menu");
        Assert.True(Scene.Drew("Button", "Resume"));
        Assert.Equal(0, Time.timeScale);
        Press("Resume");
        Scene.Run("frames 1");
        Assert.False(Scene.Drew("Button", "Resume"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StonesCollectedInTheForestLoadTheirLevel()
    {
        // In DesertCity ten stones trigger no load; the OrkForest HUD shows the count and loads
        // StonesCollected once it reaches 10.
        Scene.Run(Hud("DesertCity") + "set inv Player_Inventory NumberOfMagicStones=10\n");
        Assert.DoesNotContain("level loaded", Scene.Run("frames 1"));
        Scene.Run(Hud("OrkForest") + "set inv Player_Inventory NumberOfMagicStones=3\nframes 1");
        Assert.True(Scene.Drew("Label", "3"));
        Assert.Contains("level loaded StonesCollected", Scene.Run("set inv Player_Inventory NumberOfMagicStones=10\nframes 2"));
    }

    [Fact]
    public void UpdateItemChangesCountsNeverBelowZero()
    {
        Scene.Run(Hud("OrkForest"));
        Player_Inventory inventory = Inventory;
        // Counts clamp at zero: after MagicStone +4, WaterFlask -3, Trap +2 and Trap -1 the counts
        // are 4, 0, 1, and -9 stones from 4 gives 0 rather than -5.
        inventory.StartCoroutine(inventory.updateItem(4, "MagicStone"));
        inventory.StartCoroutine(inventory.updateItem(-3, "WaterFlask"));
        inventory.StartCoroutine(inventory.updateItem(2, "Trap"));
        inventory.StartCoroutine(inventory.updateItem(-1, "Trap"));
        Assert.Equal((4, 0, 1), (inventory.NumberOfMagicStones, inventory.NumberOfWaterFlasks, inventory.NumberOfTraps));
        inventory.StartCoroutine(inventory.updateItem(-9, "MagicStone"));
        Assert.Equal(0, inventory.NumberOfMagicStones);

        // Mushroom plays its sound at once but adds to the count only after 30 frames: 29 frames
        // in it is still 0, one more frame makes 5.
        inventory.StartCoroutine(inventory.updateItem(5, "Mushroom"));
        Assert.True(Scene.Script<AudioSource>("sounds").isPlaying);
        Scene.Run("frames 29");
        Assert.Equal(0, inventory.NumberOfMushroms);
        Scene.Run("frames 1");
        Assert.Equal(5, inventory.NumberOfMushroms);
    }

    [Fact]
    public void DestroyMobileControlsRemovesThem()
    {
        // DestroyMobileControls removes the controls object and both buttons but leaves the
        // inventory object itself.
        Scene.Run(Hud("DesertCity") + "object \"Player Relative Controls\"\nobject ButtonU\nsend inv DestroyMobileControls\nframes 1");
        Assert.Null(GameObject.Find("Player Relative Controls"));
        Assert.Null(GameObject.Find("ButtonO"));
        Assert.Null(GameObject.Find("ButtonU"));
        Assert.NotNull(GameObject.Find("inv"));
    }

    [Fact]
    public void ButtonOActsOnTouchesInsideAtMostOncePerCoolDown()
    {
        // ButtonO sits at viewport 0.5,0.1 with a one-second cool-down; touch 520,100 lands on it,
        // 900,500 does not.
        Scene.Run(Hud("OrkForest") + "move ButtonO 0.5,0.1,0\nset ButtonO ButtonO onTapTexture1=texture:Up onTapTexture2=texture:Down coolDownTime=1\nframes 1");
        Recorder player = Recorder.On("player");
        GUITexture button = Scene.Script<GUITexture>("ButtonO");
        Scene.Run("touch 520,100\nframes 1");
        Assert.Equal("Down", button.texture.name);
        Assert.Contains("Punch", Scene.Playing("player"));
        // A second touch within the cool-down sends nothing, and a touch elsewhere sets the
        // texture back to Up; the number after MeleeAttack matches the weapon set.
        Scene.Run("touch 520,100\nframes 1\ntouch 900,500\nframes 1");
        Assert.Equal("Up", button.texture.name);
        Assert.Equal(new[] { "MeleeAttack 1" }, player.got);
        Scene.Run("frames 40\nsend ButtonO setWeapon 2\ntouch 520,100\nframes 1");
        Assert.Contains("Club", Scene.Playing("player"));
        // With weapon 6, three touches spaced 40 and 60 frames apart produce two StoneThrow
        // messages.
        Scene.Run("frames 40\nsend ButtonO setWeapon 6\ntouch 520,100\nframes 40\ntouch 520,100\nframes 60\ntouch 520,100\nframes 1");
        Assert.Equal(new[] { "MeleeAttack 1", "MeleeAttack 2", "StoneThrow", "StoneThrow" }, player.got);
    }

    [Fact]
    public void ButtonUKicksOnATouchInside()
    {
        // The first touch at 10,10 misses the button; 819,77 is inside it and starts Kick2.
        Scene.Run(Hud("OrkForest") + "object ButtonU at=0.8,0.1,0\nadd ButtonU GUITexture pixelInset=-50,-50,100,100\nadd ButtonU ButtonU onTapTexture1=texture:Up onTapTexture2=texture:Down\nframes 1\ntouch 10,10\nframes 1");
        Assert.DoesNotContain("Kick2", Scene.Playing("player"));
        Scene.Run("touch 819,77\nframes 1");
        Assert.Contains("Kick2", Scene.Playing("player"));
        Assert.Equal("Down", Scene.Script<GUITexture>("ButtonU").texture.name);
    }

    [Fact]
    public void OlicsMobileAnimations()
    {
        // Run also starts the steps sound; Idle does not interrupt the running clip until Stop
        // clears it.
        Scene.Run(Hud("OrkForest") + "send player Animation_Run\nframes 1");
        Assert.Equal(new[] { "run2" }, Scene.Playing("player"));
        Assert.True(Scene.Script<AudioSource>("steps").isPlaying);
        Scene.Run("send player Animation_Idle\nframes 1");
        Assert.Equal(new[] { "run2" }, Scene.Playing("player"));
        Scene.Run("send player Animation_Stop\nsend player Animation_Idle\nframes 1");
        Assert.Equal(new[] { "Idle" }, Scene.Playing("player"));
        Assert.Equal(12, Scene.Script<Ork_Teen_Animation_Mobile>("player").GetAnimationsList().Count);

        // Once Die plays, Punch, Jump and Run do not replace it, and 30 frames later neither Idle
        // nor Kick starts a clip.
        Scene.Run("send player Animation_Die\nsend player PlayAnimation_Punch\nsend player Animation_Jump\nsend player Animation_Run\nframes 1");
        Assert.Equal(new[] { "Die" }, Scene.Playing("player"));
        Scene.Run("frames 30\nsend player Animation_Idle\nsend player PlayAnimation_Kick\nframes 1");
        Assert.Empty(Scene.Playing("player"));
    }

    [Theory]
    [InlineData("MiniMap_Dungeon", "textureWater", "DungeonExit")]
    [InlineData("MiniMap_DesertCrossing", "textureEnemy", "DesertCrossingExit")]
    public void MiniMapsDrawTheirIconsOnceEnabled(string script, string pickupTexture, string exitTag)
    {
        // Player at z 10 with two pickups 5 units to either side, the exit at z 30 and the map
        // camera behind at z -10; offsetX shifts the icons.
        Scene.Run("level Map\nobject player tag=Player at=0,0,10\nobject exit tag=" + exitTag + " at=0,0,30\n" +
                  "object flask1 tag=WaterFlaskPickup at=5,0,10\nobject flask2 tag=WaterFlaskPickup at=-5,0,10\n" +
                  "object map at=0,0,-10\nadd map Camera\nadd map " + script + " texture=texture:Olic textureExit=texture:Exit " + pickupTexture + "=texture:Flask offsetX=2\nframes 1");
        // Nothing is drawn until setMiniMapEnable 1 is sent.
        Assert.Empty(StandIn.Drawn);
        Scene.Run("send map setMiniMapEnable 1\nframes 1");
        // The player icon is 64 by 64; the two flask icons sit symmetric about x 514, 166.28 to
        // each side, mirroring their positions at x 5 and -5.
        Assert.Equal(new Rect(514, 384, 64, 64), StandIn.Drawn.Single(d => d.Text == "Olic").Rect);
        Assert.Single(StandIn.Drawn, d => d.Text == "Exit");
        Assert.Equal(new[] { 680.28f, 347.72f }, StandIn.Drawn.Where(d => d.Text == "Flask").Select(d => (float)System.Math.Round(d.Rect.x, 2)));
        // Destroying a pickup removes its icon within two frames, so the icons follow the pickups
        // still in the scene.
        Object.Destroy(GameObject.Find("flask1"));
        Scene.Run("frames 2");
        Assert.Single(StandIn.Drawn, d => d.Text == "Flask");
        Assert.Single(StandIn.Drawn, d => d.Text == "Olic");
        Scene.Run("send map setMiniMapEnable 0\nframes 1");
        Assert.Empty(StandIn.Drawn);
    }

    [Fact]
    public void CountdownTimerCountsDownThenHurtsThePlayer()
    {
        Scene.Run("level DesertCrossing\nobject player tag=Player\nobject timer\nadd timer GUIText\nadd timer countdown_timer seconds=3\nframes 1");
        Recorder player = Recorder.On("player");
        GUIText text = Scene.Script<GUIText>("timer");
        // The first frame shows the bare number; each 30 frames after that shows Time Left with
        // one second less.
        Assert.Equal("3", text.text);
        Scene.Run("frames 30");
        Assert.Equal("Time Left:2", text.text);
        Scene.Run("frames 30");
        Assert.Equal("Time Left:1", text.text);
        Assert.Empty(player.got);
        // The text stops at Time Left:1, and the player receives UpdateHealth 200 once after time
        // runs out.
        Scene.Run("frames 90");
        Assert.Equal("Time Left:1", text.text);
        Assert.Equal(new[] { "UpdateHealth 200" }, player.got);
    }

    [Fact]
    public void DehydrationHurtsEveryTwentySecondsUntilTimeRunsOut()
    {
        Scene.Run("level DesertCrossing\nobject player tag=Player\nobject timer\nadd timer countdown_timer_dehydration seconds=45 damageToPlayer=7\nframes 1");
        Recorder player = Recorder.On("player");
        // 599 frames is just under 20 seconds, and the 600th frame brings the first damage of 7.
        // The 900 more frames reach 50 seconds: the 40-second hit has arrived and the 60-second
        // one would fall after the 45-second limit.
        Scene.Run("frames 599");
        Assert.Empty(player.got);
        Scene.Run("frames 1");
        Assert.Equal(new[] { "UpdateHealth 7" }, player.got);
        Scene.Run("frames 900");
        Assert.Equal(new[] { "UpdateHealth 7", "UpdateHealth 7" }, player.got);
    }

    [Fact]
    public void MagicStonesPickupSetsTenStones()
    {
        // Stones start at 3 and the pickup sits at z 5; five frames with the player away leave it
        // visible and draw no message.
        Scene.Run(Hud("DesertCity") + "set inv Player_Inventory NumberOfMagicStones=3\nobject stones at=0,0,5\nadd stones Renderer\nadd stones DesertCity_MagicStones_Collected\nframes 5");
        Assert.True(Scene.Script<Renderer>("stones").enabled);
        Assert.False(Scene.Drew("Button", "Continue"));
        // Moving the player to z 4 collects it: renderer off, count set to 10 rather than added
        // to, message shown; Continue then destroys the pickup and leaves the count at 10.
        Scene.Run("move player 0,0,4\nframes 10");
        Assert.False(Scene.Script<Renderer>("stones").enabled);
        Assert.Equal(10, Inventory.NumberOfMagicStones);
        Assert.True(Scene.Drew("Label", "Earth Stones recovered! Follow the raven to the exit gate."));
        Scene.Run("click Continue\nframes 1");
        Assert.Null(GameObject.Find("stones"));
        Assert.Equal(10, Inventory.NumberOfMagicStones);
    }

    [Fact]
    public void ExitGateNeedsNineStones()
    {
        // Eight stones leave the gate closed; nine show the desert warning, and Continue loads
        // DesertCrossing.
        string gate = Hud("DesertCity") + "object \"Player Relative Controls\"\nobject gate at=0,0,10\nadd gate ExitGate_Reached\nset inv Player_Inventory NumberOfMagicStones=8\nframes 1";
        Scene.Run(gate);
        Assert.False(Scene.Drew("Button", "Continue"));
        Scene.Run("set inv Player_Inventory NumberOfMagicStones=9\nframes 1");
        Assert.True(Scene.Drew("Label", "You must now cross the desert. Keep your self hydrated or you will die."));
        Assert.Contains("level loaded DesertCrossing", Scene.Run("click Continue\nframes 2"));
    }

    [Fact]
    public void ExitArchAndExitDungeonRemoveTheControlsAndLoadOn()
    {
        // The arch reacts once the player is at z 16, four units short of it, and Continue loads
        // FinalDialog.
        Scene.Run(Hud("DesertCrossing") + "object \"Player Relative Controls\"\nobject ButtonU\nobject arch at=0,0,20\nadd arch ExitArch_Reached\nframes 1");
        Assert.False(Scene.Drew("Label", "You crossed the desert!"));
        Scene.Run("move player 0,0,16\nframes 1");
        Assert.True(Scene.Drew("Label", "You crossed the desert!"));
        Scene.Run("click Continue\nframes 2");
        Assert.Equal("FinalDialog", Application.loadedLevelName);

        // The level stays OrkForest until the player reaches z 6, which is enough for ExitDungeon
        // to load DesertCity.
        Scene.Run(Hud("OrkForest") + "object \"Player Relative Controls\"\nobject ButtonU\nobject exit at=0,0,20\nadd exit ExitDungeon\nframes 1");
        Assert.Equal("OrkForest", Application.loadedLevelName);
        Recorder.On("ButtonU");
        Scene.Run("move player 0,0,6");
        Assert.Contains("level loaded DesertCity", Scene.Run("frames 2"));
    }
}
