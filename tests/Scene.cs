using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static, as in Unity: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs host commands as the example does and gives back what they printed.
public static class Scene
{
    // The objects that Player_Inventory's Start finds, in a forest level.
    public const string Hud = @"
level OrkForest
object ButtonO tag=ButtonO
add ButtonO ButtonO
add ButtonO GUITexture pixelInset=0,0,100,100
object steps
add steps AudioSource
object player tag=Player
add player Animation
add player Ork_Teen_Animation_Mobile AudioFootStep=@steps
object clubWood tag=ClubWood
object clubSkull tag=ClubSkull
object clubBone tag=ClubBone
object blowGun tag=BlowGun
object flintRock tag=FlintRock
object waterFlask tag=WaterFlask
add clubWood Renderer
add clubSkull Renderer
add clubBone Renderer
add blowGun Renderer
add flintRock Renderer
add waterFlask Renderer
object sounds
add sounds AudioSource
object MiniMapCamera
add MiniMapCamera Camera enabled=false
object inv tag=INVENTORY
add inv Player_Inventory CurrentLevel=OrkForest AudioFlask=@sounds AudioMushroom=@sounds AudioTrap=@sounds btnHands=texture:Hands btnClubWood=texture:ClubWood btnClubBone=texture:ClubBone btnClubBoneLocked=texture:ClubBoneLocked btnClub=texture:Club btnClubLocked=texture:ClubLocked btnFlintRock=texture:FlintRock btnWaterFlask=texture:WaterFlask btnTraps=texture:Traps btnMap=texture:Map btnMainMenu=texture:Menu btnDiamonsLeft=texture:Diamonds btnMushroms=texture:Mushrooms
object loader tag=LOADLEVELSYNC
add loader LoadLevelWithProgressBar
";

    public static string Run(string commands)
    {
        StringWriter output = new StringWriter();
        Host.Run(new StringReader(commands), output);
        return output.ToString();
    }

    public static bool Drew(string kind, string text)
    {
        return StandIn.Drawn.Any(d => d.Kind == kind && d.Text == text);
    }

    // The clips that the object's Animation is playing.
    public static string[] Playing(string name)
    {
        return StandIn.Playing(Script<Animation>(name));
    }

    public static T Script<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    // A file of its own for saved preferences or the store, beside the test run.
    public static string TempFile(string name, string copyOf = null)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "-" + name);
        if (copyOf != null)
            File.Copy(copyOf, path);
        return path;
    }
}

// Takes the messages meant for the player's and the enemies' own scripts, which are not in src/.
public class Recorder : MonoBehaviour
{
    public List<string> got = new List<string>();

    public static Recorder On(string name)
    {
        return (Recorder)GameObject.Find(name).AddComponent(typeof(Recorder));
    }

    void UpdateHealth(int amount) { got.Add("UpdateHealth " + amount); }
    void updateHealth(int amount) { got.Add("updateHealth " + amount); }
    void MeleeAttack(int weapon) { got.Add("MeleeAttack " + weapon); }
    void StoneThrow() { got.Add("StoneThrow"); }
    void PlaceTrap() { got.Add("PlaceTrap"); }
    void Attack() { got.Add("Attack"); }
}
