using System.Linq;
using UnityEngine;
using Xunit;

public class CreatureTests
{
    static string[] Playing(string name)
    {
        return StandIn.Playing(Scene.Script<Animation>(name));
    }

    // A clip sent every frame ends at its length and starts again in the next frame.
    static void PlaysEveryFrame(string clip)
    {
        if (!Playing("enemy").Contains(clip))
            Scene.Run("frames 1");
        Assert.Contains(clip, Playing("enemy"));
    }

    static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    static string Enemy(string ai, string animation, string more = "")
    {
        return "level OrkForest\nobject player tag=Player at=0,0,8\nobject boom tag=Boom inactive\n" +
               "object enemy\nadd enemy Animation\nadd enemy AudioSource\nadd enemy NavMeshAgent\nadd enemy " + animation + " deathExplosion=@boom\nadd enemy " + ai + " " + more + "\nframes 1\n";
    }

    static int FramesUntil(System.Func<bool> done)
    {
        int frames = 0;
        for (; !done() && frames < 900; frames++)
            StandIn.RunFrames(1);
        return frames;
    }

    // PigHead and Scorpion stay home and eat while the player is in chase range, and run home beyond it.
    [Theory]
    [InlineData("BadGuy_AI", "BadGuy_Animation", true, "run", "attack01", "idle", "death", false)]
    [InlineData("Coyote_AI", "Coyote_Animation", true, "run", "attack", "drinking", "death", true)]
    [InlineData("Deer_AI", "Deer_Animation", true, "Run", "Attack", "Eat_Drink", "Death", true)]
    [InlineData("Lizardman_AI", "Lizardman_Animation", true, "run", "Attack2", "Standby", "Death", false)]
    [InlineData("PigHead_AI", "PigHead_Animations", false, "Standby", "Attack1", "walk2", "Death", false)]
    [InlineData("Scorpion_AI", "Scorpion_Animation", false, "idle_2", "attack_1", "walk", "death_1", false)]
    [InlineData("Skeleton_Swordman_AI", "Skeleton_Swordman_Animation", true, "run", "attack1", "Idle1", "death1", false)]
    [InlineData("Spider2_AI", "Spider2_Animation", true, "move", "attack1", "Idle", "death", true)]
    public void EnemyChasesAttacksGoesHomeAndDies(string ai, string animation, bool leavesHome, string chaseClip, string attackClip, string homeClip, string deathClip, bool explodes)
    {
        Scene.Run(Enemy(ai, animation));
        Recorder player = Recorder.On("player");
        Scene.Run("frames 15");
        Assert.Equal(leavesHome, At("enemy").z > 1);
        PlaysEveryFrame(chaseClip);
        if (!leavesHome)
            Scene.Run("move player 0,0,1.5");

        Assert.InRange(FramesUntil(() => player.got.Count == 1), 1, 60);
        Scene.Run("frames 1");
        float stopped = At("enemy").z;
        Assert.InRange(Vector3.Distance(At("player"), At("enemy")), 0, 4);
        PlaysEveryFrame(attackClip);
        Assert.Equal(new[] { "UpdateHealth 20" }, player.got);
        Assert.InRange(FramesUntil(() => player.got.Count == 2), 145, 152);
        Assert.Equal(stopped, At("enemy").z);

        Scene.Run("move player 0,0," + (stopped - 1) + "\nframes 160");
        Assert.Equal(2, player.got.Count);
        Assert.True(GameObject.Find("enemy").transform.forward.z < -0.9f);
        Scene.Run("frames 150");
        Assert.Equal(3, player.got.Count);

        Scene.Run("move player 0,0,60\nframes 90");
        Assert.InRange(At("enemy").z, -0.1f, 1.5f);
        PlaysEveryFrame(homeClip);

        Scene.Run("send enemy SetDeath\nmove player 0,0,0.5\nsend enemy Animation_Stop\nframes 200");
        Assert.Equal(3, player.got.Count);
        Assert.Empty(Playing("enemy"));
        Scene.Run("send enemy Animation_Death\nframes 1");
        Assert.Equal(new[] { deathClip }, Playing("enemy"));
        Scene.Run("frames 30");
        Assert.Null(GameObject.Find("enemy"));
        Assert.Equal(explodes ? 1 : 0, GameObject.FindGameObjectsWithTag("Boom").Length);
    }
}
