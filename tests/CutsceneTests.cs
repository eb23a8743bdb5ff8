/*
 * Drives the cutscene and animation scripts through the Scene command runner and checks what they
 * draw, which clips play and which level loads. Each test builds a level from a text script of
 * level, object, add, set, send, click and frames commands. It then steps frames or clicks buttons
 * and inspects the result through Scene, StandIn and the Unity object lookups. The helpers share
 * two conventions: a dialog line is read from the first drawn label, and camera state is a string
 * of 0/1 flags in the order of the Cameras array. Later Run calls without a level command act on
 * the scene built earlier, so the order of runs within a test is the timeline being checked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CutsceneTests
{
    /// <summary>
    /// Order fixes the meaning of each digit in CameraStates; Camera_Gurlant_Back is created by
    /// Dialog but left out of the flags.
    /// </summary>
    static readonly string[] Cameras = { "Camera_Gurlant_Front", "Camera_Gurlant_Face", "Camera_Olic_Front", "Camera_Olic_Top" };

    /// <summary>
    /// Builds the level script shared by the dialog tests: a chief and Olic each carrying Animation
    /// plus the given animation script, all five cameras added disabled, any extra objects from
    /// more, the dialog script under test and a loader, then one frame so the first line is already
    /// on screen.
    /// </summary>
    static string Dialog(string level, string script, string chief, string olic, string more = "")
    {
        return "level " + level + "\nobject chief tag=OrkChief\nadd chief Animation\nadd chief " + chief +
               "\nobject olic tag=Player\nadd olic Animation\nadd olic " + olic + "\n" +
               string.Concat(Cameras.Concat(new[] { "Camera_Gurlant_Back" }).Select(c => "object " + c + "\nadd " + c + " Camera enabled=false\n")) +
               more + "object dialog\nadd dialog " + script + "\nobject loader tag=LOADLEVELSYNC\nadd loader LoadLevelWithProgressBar\nframes 1\n";
    }

    static string Line()
    {
        // The loader's "Loading ..." label is excluded so it is never taken for a dialog line;
        // null means no dialog line is drawn.
        Drawn label = StandIn.Drawn.FirstOrDefault(d => d.Kind == "Label" && d.Text != "Loading ...");
        return label?.Text;
    }

    static string CameraStates()
    {
        // Example: "0101" means Camera_Gurlant_Face and Camera_Olic_Top are enabled and both front
        // cameras are off.
        return string.Concat(Cameras.Select(c => Scene.Script<Camera>(c).enabled ? "1" : "0"));
    }

    /// <summary>
    /// Records the current line before each click, so the list holds the lines that were on screen,
    /// not the ones that follow; two frames after each click give the next line time to be drawn.
    /// </summary>
    static List<string> PressContinue(int times)
    {
        List<string> lines = new List<string>();
        for (int i = 0; i < times; i++)
        {
            lines.Add(Line());
            Scene.Run("click Continue\nframes 2");
        }
        return lines;
    }

    [Fact]
    public void IntroDialogRunsItsTenLinesWithCamerasAndAnimations()
    {
        Scene.Run(Dialog("Intro", "IntroDialog", "Orc_Chief_Animation", "Ork_Teen_Animation_Intro"));
        Assert.StartsWith("Olic! the spirits", Line());
        Assert.True(Scene.Drew("Button", "Continue"));
        Assert.Contains("idle", Scene.Playing("chief"));

        List<string> lines = new List<string>(), cameras = new List<string>();
        string output = "";
        for (int i = 0; i < 10; i++)
        {
            lines.Add(Line());
            string[] chief = Scene.Playing("chief"), olic = Scene.Playing("olic");
            Assert.Contains(i < 4 ? "idle" : i < 6 ? "salute" : "cheer", chief);
            if (i == 2 || i == 6)
                Assert.Contains(i == 2 ? "Idle" : "Punch", olic);
            // The last click advances one frame instead of two, so the level load message appears
            // in the output of the separate frames 1 run below, where it is captured.
            Scene.Run("click Continue\nframes " + (i < 9 ? 2 : 1));
            if (i < 9)
                cameras.Add(CameraStates());
        }
        output = Scene.Run("frames 1");
        Assert.Null(Line());
        Assert.False(Scene.Drew("Button", "Continue"));

        Assert.Equal(10, lines.Distinct().Count());
        Assert.Equal("Long live the Rough Goats Clan!! GRRRRRRR!!!!", lines[9]);
        // Nine samples, one after each of the first nine clicks; the second entry 0010 is
        // Camera_Olic_Front alone.
        Assert.Equal(new[] { "1000", "0010", "1000", "1000", "0100", "0101", "1100", "1100", "1100" }, cameras);
        Assert.Contains("level loaded OrkForest", output);
    }

    [Fact]
    public void IntroDialogSkipAndMainMenu()
    {
        Scene.Run(Dialog("Intro", "IntroDialog", "Orc_Chief_Animation", "Ork_Teen_Animation_Intro"));
        // Skip ends the dialog at once and loads the same level as finishing it; Main Menu is
        // tried on a fresh build because the first one has already loaded OrkForest.
        Assert.Contains("level loaded OrkForest", Scene.Run("click Skip\nframes 2"));
        Scene.Run(Dialog("Intro", "IntroDialog", "Orc_Chief_Animation", "Ork_Teen_Animation_Intro"));
        Assert.Contains("level loaded MainMenu", Scene.Run("click \"Main Menu\"\nframes 2"));
    }

    [Fact]
    public void CityExitDialogRunsTenLinesThenLoadsTheDungeon()
    {
        Scene.Run(Dialog("DesertCity", "CityExitDialog", "Orc_Chief_Animation_DesertCity", "Ork_Teen_Animation_Intro"));
        Assert.Contains("pray", Scene.Playing("chief"));
        // Nine clicks show nine distinct lines; the tenth, read next, is the closing cheer, and
        // one more click plus a frame loads dungeon_level.
        List<string> lines = PressContinue(9);
        Assert.Equal(9, lines.Distinct().Count());
        Assert.Equal("Long live the Rough Goats Clan!! GRRRRRRR!!!!", Line());
        Scene.Run("click Continue\nframes 1");
        string output = Scene.Run("frames 1");
        Assert.Null(Line());
        Assert.Contains("level loaded dungeon_level", output);

        Scene.Run(Dialog("DesertCity", "CityExitDialog", "Orc_Chief_Animation_DesertCity", "Ork_Teen_Animation_Intro"));
        Assert.Contains("level loaded dungeon_level", Scene.Run("click Skip\nframes 2"));
    }

    [Fact]
    public void FinalDialogSpawnsTheElementsAtTheirMarkers()
    {
        // The three element prefabs are inactive scene objects passed by reference (@name), and
        // each marker carries the tag used for placement, at x 1, 2 and 3.
        Scene.Run(Dialog("FinalDialog", "FinalDialog TornadoPrefab=@Tornado RainPrefab=@Rain FirePrefab=@Fire", "Orc_Chief_Animation_DesertCity", "Ork_Teen_Animation_Intro",
            "object tornadoMark tag=ElementsLocationTornado at=1,0,0\nobject rainMark tag=ElementsLocationRain at=2,0,0\nobject fireMark tag=ElementsLocationFire at=3,0,0\n" +
            "object Tornado tag=Tornado inactive\nobject Rain tag=Rain inactive\nobject Fire tag=Fire inactive\n"));
        int[] Count(string tag) => new[] { GameObject.FindGameObjectsWithTag(tag).Length };

        // Spawns follow clicks: nothing after two, the tornado at its marker after the third, rain
        // after the fourth, fire after the fifth.
        PressContinue(2);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Tornado"));
        PressContinue(1);
        Assert.Equal(new Vector3(1, 0, 0), GameObject.FindWithTag("Tornado").transform.position);
        PressContinue(1);
        Assert.Equal(new Vector3(2, 0, 0), GameObject.FindWithTag("Rain").transform.position);
        PressContinue(1);
        Assert.Equal(new Vector3(3, 0, 0), GameObject.FindWithTag("Fire").transform.position);
        PressContinue(1);
        // One fire exists after the sixth click; four more clicks raise it to five, so fire keeps
        // being spawned on later lines before the closing line appears.
        Assert.Equal(new[] { 1 }, Count("Fire"));
        List<string> lines = PressContinue(4);
        Assert.Equal(new[] { 5 }, Count("Fire"));
        Assert.Equal("This story will continue...GRRRRRRR!!!", Line());
        Assert.Contains("level loaded MainMenu", Scene.Run("click Continue\nframes 2"));
    }

    [Fact]
    public void AmbushFollowsItsCuesFromTheScenesStart()
    {
        // Three thieves in a row at x 0, 1, 2 and z 10, each paired with a Bow-tagged object that
        // is gone by the third checkpoint.
        string thieves = string.Concat(new[] { "Thief1", "Thief2", "Thief3" }.Select((t, i) =>
            "object " + t + " tag=Enemy at=" + i + ",0,10\nadd " + t + " Animation\nadd " + t + " Thief_Animation_Ambush\nobject bow" + i + " tag=Bow\n"));
        // SceneController receives the three pos markers and the inactive CutScene template; the
        // later asserts find one copy at each marker.
        Scene.Run("level Ambush\nframes 340\nobject olic tag=Player\nadd olic Animation\nadd olic AudioSource\nadd olic Ork_Teen_Animation_Ambush\n" + thieves +
                  "object Camera1\nobject Camera2\nobject Camera3\nobject pos1 at=1,0,3\nobject pos2 at=2,0,3\nobject pos3 at=3,0,3\n" +
                  "object thiefCutScene tag=CutScene inactive\nadd thiefCutScene Animation\nadd thiefCutScene Thief_Animation_Ambush\n" +
                  "object controller\nadd controller SceneController pos1=@pos1 pos2=@pos2 pos3=@pos3 thiefCutScene=@thiefCutScene\n" +
                  "object dialog\nadd dialog Ambush_Scene_Dialog\nobject loader tag=LOADLEVELSYNC\nadd loader LoadLevelWithProgressBar\nframes 1");
        // One frame in, only Thief2 has started, with draw, while Thief3 plays nothing yet.
        Assert.Equal(new[] { "draw" }, Scene.Playing("Thief2"));
        Assert.Empty(Scene.Playing("Thief3"));
        Assert.StartsWith("While Olic was on his way", Line());

        // Checkpoints are cumulative from the final frame of the build: 46, 101, 221, 351 and 391
        // frames.
        Scene.Run("frames 45");
        Assert.Equal(new[] { "Idle" }, Scene.Playing("olic"));
        Assert.Null(GameObject.Find("Camera2"));

        Scene.Run("frames 55");
        Assert.Equal(new[] { "Die" }, Scene.Playing("olic"));
        Assert.NotNull(GameObject.Find("Camera2"));
        Assert.Contains("crouch", Scene.Playing("Thief3"));
        // Thief3 has moved past its starting z of 10 while crouching.
        Assert.True(GameObject.Find("Thief3").transform.position.z > 10);

        Scene.Run("frames 120");
        Assert.NotNull(GameObject.Find("Camera3"));
        Assert.Null(GameObject.Find("Camera2"));
        Assert.Null(GameObject.Find("Thief1"));
        Assert.Null(GameObject.FindWithTag("Bow"));
        // Copies come back in x order 1, 2, 3, so copies[0] is the one at pos1 and copies[2] the
        // one at pos3.
        GameObject[] copies = GameObject.FindGameObjectsWithTag("CutScene");
        Assert.Equal(new[] { 1f, 2f, 3f }, copies.Select(c => c.transform.position.x));
        Assert.Contains("slashing_motions", StandIn.Playing(copies[0].GetComponent<Animation>()));
        Assert.Contains("quick_stab", StandIn.Playing(copies[2].GetComponent<Animation>()));
        Assert.Contains("Punch", Scene.Playing("olic"));
        Assert.True(Scene.Script<AudioSource>("olic").isPlaying);

        // Kept to check that nothing logged an exception during the rest of the ambush.
        string output = Scene.Run("frames 130");
        Assert.Equal(new[] { "Die" }, Scene.Playing("olic"));
        Scene.Run("frames 40");
        Assert.Empty(Scene.Playing("olic"));
        Assert.Contains("idle_01", StandIn.Playing(copies[1].GetComponent<Animation>()));
        Assert.DoesNotContain("Exception", output);

        // After the cues, Continue shows the loading label and lands on GameOver.
        Scene.Run("click Continue\nframes 2");
        Assert.True(Scene.Drew("Label", "Loading ..."));
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void OlicsCutsceneAnimations()
    {
        // Ork_Teen_Animation plays Drink once; 30 frames later nothing plays, and its list holds
        // Drink alone.
        Scene.Run("level Intro\nobject olic\nadd olic Animation\nadd olic Ork_Teen_Animation\nframes 1\nsend olic Animation_Drink\nframes 1");
        Assert.Equal(new[] { "Drink" }, Scene.Playing("olic"));
        Scene.Run("frames 30");
        Assert.Empty(Scene.Playing("olic"));
        Assert.Equal(new object[] { "Drink" }, Scene.Script<Ork_Teen_Animation>("olic").GetAnimationsList().Cast<object>());

        // Punch sent after Idle replaces it instead of playing alongside, and this script lists
        // nine clips.
        Scene.Run("level Intro\nobject olic\nadd olic Animation\nadd olic Ork_Teen_Animation_Intro\nframes 1\nsend olic Animation_Idle\nsend olic PlayAnimation_Punch\nframes 1");
        Assert.Equal(new[] { "Punch" }, Scene.Playing("olic"));
        Assert.Equal(9, Scene.Script<Ork_Teen_Animation_Intro>("olic").GetAnimationsList().Count);

        Scene.Run("level Ambush\nobject olic\nadd olic Animation\nadd olic AudioSource\nadd olic Ork_Teen_Animation_Ambush\nframes 1\nsend olic Animation_Fight_Die_Squence\nframes 1");
        List<string> sequence = new List<string>();
        // The increment step runs frames 30 after each sample, so the four samples read the
        // sequence at 30-frame steps: Punch, Punch, Kick2, Die.
        for (int i = 0; i < 4; i++, Scene.Run("frames 30"))
            sequence.AddRange(Scene.Playing("olic"));
        Assert.Equal(new[] { "Punch", "Punch", "Kick2", "Die" }, sequence);
        Assert.Empty(Scene.Playing("olic"));
        // Punch on the ambush script also starts Olic's AudioSource.
        Scene.Run("send olic Animation_Punch\nframes 1");
        Assert.True(Scene.Script<AudioSource>("olic").isPlaying);

        // The menu scripts start a clip with no message sent: run2 for MainMenu and Idle for
        // GameDownloader.
        Scene.Run("level MainMenu\nobject olic\nadd olic Animation\nadd olic Ork_Teen_Animation_MainMenu\nframes 100");
        Assert.Equal(new[] { "run2" }, Scene.Playing("olic"));

        Scene.Run("level MainMenu\nobject olic\nadd olic Animation\nadd olic Ork_Teen_Animation_GameDownloader\nframes 100");
        Assert.Equal(new[] { "Idle" }, Scene.Playing("olic"));
    }

    [Fact]
    public void ChiefsAnimationsFollowTheirMessages()
    {
        foreach (string script in new[] { "Orc_Chief_Animation", "Orc_Chief_Animation_DesertCity" })
        {
            Scene.Run("level Intro\nobject chief\nadd chief Animation\nadd chief " + script + "\nframes 1\nsend chief Animation_Pray\nsend chief Animation_Salute\nframes 1");
            // Both chief scripts let clips stack, so pray and salute play together; OrderBy makes
            // the comparison independent of play order.
            Assert.Equal(new[] { "pray", "salute" }, Scene.Playing("chief").OrderBy(c => c));
            // StopPray removes only pray, while the other four messages add their clips next to
            // the salute still running; Stop then clears every clip.
            Scene.Run("send chief Animation_StopPray\nsend chief Animation_Idle\nsend chief Animation_Cheer\nsend chief Animation_Attack\nsend chief Animation_Death\nframes 1");
            Assert.Equal(new[] { "attack01", "cheer", "dead", "idle", "salute" }, Scene.Playing("chief").OrderBy(c => c));
            Scene.Run("send chief Animation_Stop\nframes 1");
            Assert.Empty(Scene.Playing("chief"));
        }
    }

    [Fact]
    public void ThiefAnimationAmbushSequenceMessagesAndDeath()
    {
        Scene.Run("level Ambush\nobject thief\nadd thief Animation\nadd thief Thief_Animation_Ambush\nframes 1\nsend thief Animation_Fight_Sequence\nframes 1");
        List<string> sequence = new List<string>();
        for (int i = 0; i < 5; i++, Scene.Run("frames 30"))
            sequence.AddRange(Scene.Playing("thief"));
        Assert.Equal(new[] { "draw", "crouch", "slashing_motions", "withdraw", "idle_02" }, sequence);

        // messages[i] maps to clips[i]; Stop before each send keeps one message's clip from hiding
        // another's.
        string[] messages = { "Attack", "Attack2", "Run", "Walk", "Eat", "Idle", "Crouch" };
        string[] clips = { "slashing_motions", "quick_stab", "run", "walk_f", "idle_02", "idle_01", "crouch" };
        for (int i = 0; i < messages.Length; i++)
        {
            Scene.Run("send thief Animation_Stop\nsend thief Animation_" + messages[i] + "\nframes 1");
            Assert.Contains(clips[i], Scene.Playing("thief"));
        }
        Assert.Equal(35, Scene.Script<Thief_Animation_Ambush>("thief").GetAnimationsList().Count);

        Scene.Run("send thief Animation_Death\nframes 1");
        Assert.Contains("Death01", Scene.Playing("thief"));
        // Death plays Death01, and 31 frames later the thief object has been destroyed.
        Scene.Run("frames 31");
        Assert.Null(GameObject.Find("thief"));
    }
}
