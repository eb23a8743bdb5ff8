/*
 * Drives creature, villager, effect and gizmo scripts through text scenes given to Scene.Run.
 * Their lines build a level; make objects with a tag, a position or an inactive state; add
 * components with field values, where @name refers to another object; run frames, move objects,
 * send messages, click drawn buttons and set fields. Timings are counted in frames of
 * StandIn.FrameTime, 1/30 s, so 30 frames make a second. A Recorder's got list holds entries such
 * as UpdateHealth 20, which the tests count as hits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CreatureTests
{
    // A clip sent every frame ends at its length and starts again in the next frame.
    static void PlaysEveryFrame(string clip)
    {
        // One more frame covers the case where the clip ended on the frame just run.
        if (!Scene.Playing("enemy").Contains(clip))
            Scene.Run("frames 1");
        Assert.Contains(clip, Scene.Playing("enemy"));
    }

    static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    /// <summary>
    /// Builds an OrkForest level with the player tagged Player at z = 8 and an inactive Boom object
    /// passed to the animation script as deathExplosion. The enemy sits at the origin with
    /// Animation, AudioSource, NavMeshAgent, its animation script and its AI script. One frame lets
    /// the scripts wake and start.
    /// </summary>
    static string Enemy(string ai, string animation, string more = "")
    {
        return "level OrkForest\nobject player tag=Player at=0,0,8\nobject boom tag=Boom inactive\n" +
               "object enemy\nadd enemy Animation\nadd enemy AudioSource\nadd enemy NavMeshAgent\nadd enemy " + animation + " deathExplosion=@boom\nadd enemy " + ai + " " + more + "\nframes 1\n";
    }

    /// <summary>
    /// Runs single frames until done holds, giving up after 900 frames (30 s), and returns how many
    /// ran; it returns 0 when done already holds.
    /// </summary>
    static int FramesUntil(System.Func<bool> done)
    {
        int frames = 0;
        for (; !done() && frames < 900; frames++)
            StandIn.RunFrames(1);
        return frames;
    }

    [Theory]
    [InlineData("BadGuy_AI", "BadGuy_Animation", true, "run", "attack01", "idle", "death", false)]
    [InlineData("Coyote_AI", "Coyote_Animation", true, "run", "attack", "drinking", "death", true)]
    [InlineData("Deer_AI", "Deer_Animation", true, "Run", "Attack", "Eat_Drink", "Death", true)]
    [InlineData("Lizardman_AI", "Lizardman_Animation", true, "run", "Attack2", "Standby", "Death", false)]
    [InlineData("PigHead_AI", "PigHead_Animations", true, "walk2", "Attack1", "Standby", "Death", false)]
    [InlineData("Scorpion_AI", "Scorpion_Animation", true, "walk", "attack_1", "idle_2", "death_1", false)]
    [InlineData("Skeleton_Swordman_AI", "Skeleton_Swordman_Animation", true, "run", "attack1", "Idle1", "death1", false)]
    [InlineData("Spider2_AI", "Spider2_Animation", true, "move", "attack1", "Idle", "death", true)]
    public void EnemyChasesAttacksGoesHomeAndDies(string ai, string animation, bool leavesHome, string chaseClip, string attackClip, string homeClip, string deathClip, bool explodes)
    {
        Scene.Run(Enemy(ai, animation));
        Recorder player = Recorder.On("player");
        Scene.Run("frames 15");
        // After half a second, leavesHome says whether the enemy has left the origin for the
        // player 8 units away.
        Assert.Equal(leavesHome, At("enemy").z > 1);
        PlaysEveryFrame(chaseClip);
        // For enemies that stay home, the player is brought to z = 1.5 instead.
        if (!leavesHome)
            Scene.Run("move player 0,0,1.5");

        Assert.InRange(FramesUntil(() => player.got.Count == 1), 1, 60);
        Scene.Run("frames 1");
        float stopped = At("enemy").z;
        Assert.InRange(Vector3.Distance(At("player"), At("enemy")), 0, 4);
        PlaysEveryFrame(attackClip);
        Assert.Equal(new[] { "UpdateHealth 20" }, player.got);
        // The second hit comes 145 to 152 frames after the first, about five seconds, and the
        // enemy does not move meanwhile.
        Assert.InRange(FramesUntil(() => player.got.Count == 2), 145, 152);
        Assert.Equal(stopped, At("enemy").z);

        // With the player one unit behind the enemy on z, no hit lands in 160 frames while the
        // enemy turns to face -z; the third hit comes within 150 more.
        Scene.Run("move player 0,0," + (stopped - 1) + "\nframes 160");
        Assert.Equal(2, player.got.Count);
        Assert.True(GameObject.Find("enemy").transform.forward.z < -0.9f);
        Scene.Run("frames 150");
        Assert.Equal(3, player.got.Count);

        // With the player 60 units away, three seconds bring the enemy back within 1.5 units of
        // its start, playing its home clip.
        Scene.Run("move player 0,0,60\nframes 90");
        Assert.InRange(At("enemy").z, -0.1f, 1.5f);
        PlaysEveryFrame(homeClip);

        // After SetDeath the enemy no longer hits a player half a unit away. Animation_Stop leaves
        // no clip playing, Animation_Death plays the death clip alone, and the enemy is gone a
        // second later.
        Scene.Run("send enemy SetDeath\nmove player 0,0,0.5\nsend enemy Animation_Stop\nframes 200");
        Assert.Equal(3, player.got.Count);
        Assert.Empty(Scene.Playing("enemy"));
        Scene.Run("send enemy Animation_Death\nframes 1");
        Assert.Equal(new[] { deathClip }, Scene.Playing("enemy"));
        Scene.Run("frames 30");
        Assert.Null(GameObject.Find("enemy"));
        // The inactive Boom template is not counted, since the finders see only live objects, so 1
        // means one explosion copy was made.
        Assert.Equal(explodes ? 1 : 0, GameObject.FindGameObjectsWithTag("Boom").Length);
    }
}

public class CreaturePartTests
{
    /// <summary>
    /// The player at z = 6 is inside AttackDistance 8, the inactive shot object is the projectile
    /// template, and hand at (0, 1, 0.5) is the spawn point.
    /// </summary>
    static string Shooter(string ai, string animation, string projectile, string more)
    {
        return "level DesertCity\nobject player tag=Player at=0,0,6\nobject shot tag=Shot inactive\nadd shot Rigidbody\nobject hand at=0,1,0.5\n" +
               "object enemy\nadd enemy Animation\nadd enemy NavMeshAgent\nadd enemy " + animation + "\nadd enemy " + ai + " AttackDistance=8 " +
               projectile + "=@shot " + more + "\nframes 1\n";
    }

    [Theory]
    [InlineData("Skeleton_Archer_AI", "Skeleton_Archer_Animation", "projectileArrow", "projectileStoneArrowSpawnPoint=@hand projectileArrowSpeed=12", "attack-archer1")]
    [InlineData("Thief_AI", "Thief_Animation", "projectileKnife", "projectileKnifeSpawnPoint=@hand projectileKnifeSpeed=12", "knife_throw")]
    public void ShootersThrowFromAfarAndStrikeClose(string ai, string animation, string projectile, string more, string throwClip)
    {
        Scene.Run(Shooter(ai, animation, projectile, more));
        Recorder player = Recorder.On("player");
        Assert.Contains(throwClip, Scene.Playing("enemy"));
        // Only the inactive template exists so far, and FindWithTag skips inactive objects.
        Assert.Null(GameObject.FindWithTag("Shot"));
        Scene.Run("frames 31");
        Transform shot = GameObject.FindWithTag("Shot").transform;
        Vector3 from = shot.position;
        Assert.Equal((0, 1), (from.x, from.y));
        Scene.Run("frames 30");
        // One second at speed 12 moves the shot 12 units along z, starting from the hand's x and
        // y.
        Assert.Equal(from + new Vector3(0, 0, 12), shot.position);
        Assert.Empty(player.got);

        // With the player two units away, five seconds bring one hit of 20, and exactly one Shot
        // object is live.
        Scene.Run("move player 0,0,2\nframes 150");
        Assert.Equal(new[] { "UpdateHealth 20" }, player.got);
        Assert.Single(GameObject.FindGameObjectsWithTag("Shot"));

        // At 9.5, beyond AttackDistance 8, the enemy moves toward the player within a second.
        Scene.Run("move player 0,0,9.5\nframes 30");
        Assert.True(GameObject.Find("enemy").transform.position.z > 1);
    }

    [Fact]
    public void SnakeBitesThenAttacksAndLoopsItsMove()
    {
        // The Recorder is on the snake itself: Attack reaches it in the 89th or 90th frame after
        // the bite, about three seconds later.
        Scene.Run("level DesertCrossing\nobject snake\nadd snake Animation\nadd snake Snake_Bite_Animation\nframes 1\nsend snake Animation_Attack\nframes 1");
        Recorder snake = Recorder.On("snake");
        Assert.Equal(new[] { "Take 001" }, Scene.Playing("snake"));
        Scene.Run("frames 88");
        Assert.Empty(snake.got);
        Scene.Run("frames 2");
        Assert.Equal(new[] { "Attack" }, snake.got);
        Animation animation = Scene.Script<Animation>("snake");
        Assert.Equal("mixamo.com", animation["mixamo.com"].name);
        Assert.Equal(new object[] { "Take 001" }, Scene.Script<Snake_Bite_Animation>("snake").GetAnimationsList().Cast<object>());
        Scene.Run("send snake Animation_Death\nframes 1");
        Assert.Null(GameObject.Find("snake"));

        Scene.Run("level DesertCrossing\nobject snake\nadd snake Animation\nadd snake Snake_Move_Animation\nframes 1");
        Scene.Script<Animation>("snake").Play("Take 001");
        Scene.Run("frames 900");
        Assert.Equal(new[] { "Take 001" }, Scene.Playing("snake"));
        Assert.Single(Scene.Script<Snake_Move_Animation>("snake").GetAnimationsList());
    }

    [Theory]
    [InlineData("Spider2_Destroy_AcidBomb")]
    [InlineData("_Destroy_VanishEffect")]
    [InlineData("_explosionFire")]
    public void EffectsGoAfterTheirTime(string script)
    {
        // destroyTime 2 is 60 frames, so the effect is still there after 59 frames and gone after
        // 61.
        Scene.Run("level DesertCity\nobject effect\nadd effect " + script + " destroyTime=2\nframes 59");
        Assert.NotNull(GameObject.Find("effect"));
        Scene.Run("frames 2");
        Assert.Null(GameObject.Find("effect"));
    }

    [Fact]
    public void TrapHurtsEnemiesWithinFiveAndGoes()
    {
        // near at 4 units is inside the trap's radius of five and far at 6 is outside; the trap
        // sends the lower-case updateHealth message.
        Scene.Run("level OrkForest\nobject boom tag=Boom inactive\nobject near tag=Enemy at=0,0,4\nobject far tag=Enemy at=0,0,6\nobject trap at=0,0,0\n" +
                  "add trap _trap_time_explosion explosionPrefab=@boom damageToEnemy=30");
        Recorder near = Recorder.On("near"), far = Recorder.On("far");
        Scene.Run("frames 2");
        Assert.Equal(new[] { "updateHealth 30" }, near.got);
        Assert.Empty(far.got);
        Assert.Equal(new Vector3(0, 0, 0), GameObject.FindGameObjectsWithTag("Boom").Single().transform.position);
        // The trap is still there after 87 frames and gone by 92, a window that holds the 90
        // frames of three seconds.
        Scene.Run("frames 85");
        Assert.NotNull(GameObject.Find("trap"));
        Scene.Run("frames 5");
        Assert.Null(GameObject.Find("trap"));
    }

    /// <summary>
    /// The waypoints lie at z = 10, at z = 20, and then 10 units along x, so each leg is 10 units
    /// long.
    /// </summary>
    const string Waypoints = "object w1 at=0,0,10\nobject w2 at=0,0,20\nobject w3 at=10,0,20\n";

    [Fact]
    public void RavenWaitsForThePlayerThenFliesToTheLastWaypoint()
    {
        Scene.Run("level DesertCity\nobject player tag=Player at=0,0,-30\n" + Waypoints +
                  "object raven\nadd raven Quetzal_AI_DesertCity PatrolWayPoints=@w1,@w2,@w3 PatrolSpeed=0.5 WaitDistance=25\nframes 10");
        // With the player 30 units away, beyond WaitDistance 25, the raven keeps its place.
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("raven").transform.position);
        Scene.Run("move player 5,0,15\nframes 1");
        // Moving the player to (5, 0, 15), about 15.8 units from the raven, starts the flight
        // toward w1 at 0.5 a frame: 0.5 after one frame, 1.5 after three.
        Assert.Equal(new Vector3(0, 0, 0.5f), GameObject.Find("raven").transform.position);
        Scene.Run("frames 2");
        Assert.Equal(new Vector3(0, 0, 1.5f), GameObject.Find("raven").transform.position);
        Scene.Run("frames 42");
        // After 45 frames, or 22.5 units, the raven has passed w1 and w2 and is on the leg toward
        // w3 along +x.
        Assert.True(GameObject.Find("raven").transform.forward.x > 0.9f);
        Scene.Run("frames 30");
        // By 75 frames, or 37.5 units, it has covered the 30 units to w3 and is gone.
        Assert.Null(GameObject.Find("raven"));
    }

    [Theory]
    [InlineData("Quetzal_Circle_Around_AI")]
    [InlineData("Quetzal_For_Trailer")]
    public void RavensCircleTheirWaypoints(string script)
    {
        Scene.Run("level DesertCity\n" + Waypoints + "object raven\nadd raven " + script + " PatrolWayPoints=@w1,@w2,@w3 PatrolSpeed=0.5\nframes 1");
        Transform raven = GameObject.Find("raven").transform;
        Vector3[] waypoints = { new Vector3(0, 0, 10), new Vector3(0, 0, 20), new Vector3(10, 0, 20) };
        int[] visits = new int[3];
        bool[] near = new bool[3];
        // Counts each entry within 1.5 units of a waypoint, not the frames spent there.
        for (int frame = 0; frame < 300; frame++, Scene.Run("frames 1"))
            for (int i = 0; i < 3; i++)
            {
                bool now = Vector3.Distance(raven.position, waypoints[i]) < 1.5f;
                visits[i] += now && !near[i] ? 1 : 0;
                near[i] = now;
            }
        // If these ravens also fly 0.5 a frame, 300 frames are 150 units, about four rounds of a
        // loop near 34 units long (10 + 10 + 14.1 back to w1), so 3 to 6 entries per waypoint
        // leave room for the route taken.
        Assert.All(visits, v => Assert.InRange(v, 3, 6));
    }

    /// <summary>
    /// Scene.Hud starts the scene, including the inv object that is set here; the villager stands
    /// at z = 2 with a MainCamera 10 units behind the origin.
    /// </summary>
    static string Villager(string ai, string animation, string mushrooms)
    {
        return Scene.Hud + "set inv Player_Inventory NumberOfMushroms=" + mushrooms + "\nobject cam tag=MainCamera at=0,0,-10\nadd cam Camera\nobject villager at=0,0,2\n" +
               "add villager Animation\nadd villager AudioSource\nadd villager " + animation + "\nadd villager " + ai + "\nframes 1\n";
    }

    /// <summary>
    /// Returns the last Label the last frame drew, or null when it drew none.
    /// </summary>
    static string DialogLine()
    {
        return StandIn.Drawn.LastOrDefault(d => d.Kind == "Label")?.Text;
    }

    [Fact]
    public void GoblinTellsTheWayForFiveMushrooms()
    {
        Scene.Run(Villager("GoblinShaman_AI", "GoblinShaman_Animation", "3") + "move player 0,0,6\nframes 1");
        Assert.False(Scene.Drew("Button", "Talk to Goblin"));
        Scene.Run("move player 0,0,0\nframes 1");
        Drawn talk = StandIn.Drawn.Single(d => d.Text == "Talk to Goblin");
        // The rects are compared as text, so they need only agree to the digits Rect.ToString
        // prints.
        Assert.Equal(new Rect(512, 384 - 2 * 665.1f / 12, 140, 50).ToString(), talk.Rect.ToString());
        Assert.Contains("uppercut", Scene.Playing("villager"));

        // A click presses the button in the next frame and the frame after draws the answer, so
        // each click takes two frames.
        Scene.Run("click \"Talk to Goblin\"\nframes 2");
        Assert.Equal(new[] { "talk" }, Scene.Playing("villager"));
        Assert.StartsWith("Hello stranger.", DialogLine());
        Scene.Run("click \"I Accept\"\nframes 2");
        Assert.Equal("Sorry! You only have 3 mushrooms. Comeback when you have at least 5 mushrooms.", DialogLine());
        Scene.Run("click \"I will be right back\"\nframes 2");
        Assert.True(Scene.Drew("Button", "Talk to Goblin"));

        // With 5 mushrooms the same offer succeeds, and after Thank You the goblin only tells
        // rumours.
        Scene.Run("set inv Player_Inventory NumberOfMushroms=5\nclick \"Talk to Goblin\"\nframes 2\nclick \"I Accept\"\nframes 2");
        Assert.StartsWith("To pass, all you have to do is throw a flint rock", DialogLine());
        Scene.Run("click \"Thank You\"\nframes 2\nclick \"Talk to Goblin\"\nframes 2");
        Assert.Equal("I heard rumors that humans are hiding in the woods.", DialogLine());
        Scene.Run("click \"See you\"\nframes 2");
        Assert.True(Scene.Drew("Button", "Talk to Goblin"));
    }

    [Fact]
    public void MatildaTradesTenMushroomsForAHealthDrink()
    {
        Scene.Run(Villager("Orc_Female_AI", "Orc_Female_Animation", "9") + "click \"Talk to Matilda\"\nframes 2");
        Assert.StartsWith("Hello Olic, I can give 1 health drink", DialogLine());
        Assert.Equal(new[] { "talking" }, Scene.Playing("villager"));
        Scene.Run("click \"Give me some\"\nframes 2");
        Assert.StartsWith("Sorry Olic! You only have 9 mushrooms.", DialogLine());
        Scene.Run("click \"I will be right back\"\nframes 2");
        Assert.True(Scene.Drew("Button", "Talk to Matilda"));

        // 23 mushrooms buy two drinks at ten each, leaving 13.
        Scene.Run("set inv Player_Inventory NumberOfMushroms=23\nclick \"Talk to Matilda\"\nframes 2\nclick \"Give me some\"\nframes 2");
        Assert.Equal("Ok Olic, you get 2 health drinks. ", DialogLine());
        Scene.Run("click \"I accept\"\nframes 1");
        Player_Inventory inventory = Scene.Script<Player_Inventory>("inv");
        Assert.Equal((4, 13), (inventory.NumberOfWaterFlasks, inventory.NumberOfMushroms));
        Assert.True(Scene.Script<AudioSource>("villager").isPlaying);
        Assert.Equal(new[] { "happy" }, Scene.Playing("villager"));
    }

    [Fact]
    public void ChiefInTheForestFlexesAndCallsForTheDiamonds()
    {
        Scene.Run("level OrkForest\nobject player tag=Player at=0,0,8\nobject cam tag=MainCamera at=0,0,-10\nadd cam Camera\n" +
                  "object chief at=0,0,2\nadd chief Animation\nadd chief Orc_Chief_Animation_OrkForest\nframes 40");
        // With the player 8 units away the chief plays muscle and draws nothing; once the player
        // is at the origin it draws its call.
        Assert.Equal(new[] { "muscle" }, Scene.Playing("chief"));
        Assert.Empty(StandIn.Drawn);
        Scene.Run("move player 0,0,0\nframes 1");
        Assert.Equal("(401.15, 328.57, 320, 40)", StandIn.Drawn.Single(d => d.Text == "Hurry up! get me the 10 Diamonds!").Rect.ToString());
    }

    [Fact]
    public void GizmoDrawsItsShapeInItsColour()
    {
        Scene.Run("level Editor\nobject marker at=1,2,3\nadd marker gizmos_colors color=Blue shape=Cube\nframes 1");
        // set changes the script's fields between frames, and the gizmo list is rebuilt every
        // frame, so Single sees only the new shape.
        Assert.Equal(new Gizmo("Cube", Color.blue, new Vector3(1, 2, 3), new Vector3(2, 2, 2)), StandIn.Gizmos.Single());
        Scene.Run("set marker gizmos_colors color=Yellow shape=Sphere\nframes 1");
        Assert.Equal(new Gizmo("Sphere", Color.yellow, new Vector3(1, 2, 3), new Vector3(1, 1, 1)), StandIn.Gizmos.Single());
    }
}
