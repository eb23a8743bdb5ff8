/*
 * Runs the Beintoo sample scripts against a JSON store file and checks the lines they log, the
 * store afterwards, and the SDK's error and login state. Each test first calls UseStore, which
 * gives the store path and clears the static logged-in user. Sample then builds a one-object level
 * with the sample script and runs it for a few frames.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class BeintooTests
{
    /// <summary>
    /// Gets a path from Scene.TempFile for the store.json beside the test binaries and applies
    /// change to that file's JSON when one is given. It then names the path in BEINTOO_STORE and
    /// sets the static logedUser to null, so a login left by an earlier test cannot carry over.
    /// </summary>
    static string UseStore(Action<JsonNode> change = null)
    {
        string path = Scene.TempFile("store.json", Path.Combine(AppContext.BaseDirectory, "store.json"));
        if (change != null)
        {
            JsonNode store = JsonNode.Parse(File.ReadAllText(path));
            change(store);
            File.WriteAllText(path, store.ToJsonString());
        }
        Environment.SetEnvironmentVariable("BEINTOO_STORE", path);
        beintooSDK.logedUser = null;
        return path;
    }

    /// <summary>
    /// Keeps only the sample's top-level log lines. Carriage returns are removed so both line-end
    /// styles split alike, then empty lines and lines indented by two spaces are dropped. The
    /// sample runs for four frames unless the caller asks for more.
    /// </summary>
    static string[] Sample(string type, int frames = 4)
    {
        return Scene.Run("level Beintoo\nobject sample\nadd sample " + type + "\nframes " + frames).Replace("\r", "")
            .Split('\n').Where(l => l != "" && !l.StartsWith("  ")).ToArray();
    }

    static JsonNode User(JsonNode store, string mail)
    {
        // Single throws unless exactly one stored user has this mail, so an edit that removes or
        // duplicates a mail fails here.
        return store["users"].AsArray().Single(u => (string)u["mail"] == mail);
    }

    [Fact]
    public void SubmitScoreAddsToTheStoreAndLogsOut()
    {
        string path = UseStore();
        Assert.Equal(new[] { "guid-demo", "2" }, Sample("submitScore", 6));
        // The demo player's stored score of 450, the score the leaderboard test also logs, must
        // end 145 higher.
        Assert.Equal(450 + 145, (int)User(JsonNode.Parse(File.ReadAllText(path)), "demo.player@mail.example")["score"]);
        Assert.Null(beintooSDK.logedUser);
        Assert.Equal("", beintooSDK.stream.error);
    }

    [Fact]
    public void SubmitScoreWithNobodyLoggedInFails()
    {
        string path = UseStore();
        // Three frames give the getLeaderboard sample a live script that can start the submit
        // coroutine, and UseStore has already logged everyone out.
        Scene.Run("level Beintoo\nobject sample\nadd sample getLeaderboard\nframes 3");
        Scene.Script<getLeaderboard>("sample").StartCoroutine(beintooSDK.submitScore(5));
        Scene.Run("frames 2");
        Assert.Equal("No player is logged in", beintooSDK.stream.error);
        // The store must stay byte for byte as shipped, so the failed submit writes nothing.
        Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "store.json")), File.ReadAllText(path));
    }

    [Fact]
    public void LoginPlayerShowsSuccessOrTheError()
    {
        UseStore();
        Assert.Equal(new[] { "playerone", "210", "7" }, Sample("loginPlayer"));
        Assert.True(Scene.Drew("Box", "success! playerone"));

        // Whether the password or the mail no longer matches, the same login fails with the same
        // message.
        UseStore(s => User(s, "playerone@mail.example")["password"] = "another");
        Assert.Equal(new[] { "Wrong mail or password" }, Sample("loginPlayer"));
        Assert.True(Scene.Drew("Box", "fail! Wrong mail or password"));
        Assert.Null(beintooSDK.logedUser);

        UseStore(s => User(s, "playerone@mail.example")["mail"] = "someone.else@mail.example");
        Assert.Equal(new[] { "Wrong mail or password" }, Sample("loginPlayer"));
    }

    [Fact]
    public void LoginPlayer2LogsTheDevicePlayerAndTheirRank()
    {
        UseStore(s => User(s, "player@mail.example")["score"] = 301);
        Assert.Equal(new[] { "guid-device", "4" }, Sample("loginPlayer_2"));
    }

    [Theory]
    [InlineData("getAchivement")]
    [InlineData("getUsersById")]
    public void AppSpecificAchievementsLogEightLinesEach(string sample)
    {
        UseStore();
        Assert.Equal(new[]
        {
            "Achivement No0", "Bedollars 0:5", "ID 0:ach-forest", "isSecret 0:False", "Name 0:Forest Walker", "Precentage 0:100", "Status 0:UNLOCKED", "UnlockDate 0:2026-11-02",
            "Achivement No1", "Bedollars 1:10", "ID 1:ach-desert", "isSecret 1:True", "Name 1:Desert Crosser", "Precentage 1:40", "Status 1:LOCKED", "UnlockDate 1:"
        }, Sample(sample));
    }

    [Fact]
    public void GameSpecificAchievementsLogTheirApp()
    {
        UseStore();
        Assert.Equal(new[]
        {
            "Achivement No0", "Bedollars 0:3", "ID 0:game-stones", "isSecret 0:False", "Name 0:Ork Adventure", "devName 0:Example Studio",
            "imageUrl 0:http://www.studio.example/ork.png", "name 0:Stone Keeper"
        }, Sample("getAchivement_2"));
    }

    [Fact]
    public void AnUnknownAppKeyFails()
    {
        UseStore(s => s["apps"].AsObject().Remove("YOUR_APP_KEY"));
        Sample("getContest");
        Assert.Equal("Unknown app key", beintooSDK.stream.error);
    }

    [Fact]
    public void GetContestLogsTheAppsContests()
    {
        UseStore();
        Assert.Equal(new[]
        {
            "Contest No0", "Contest Code 0:contest-spring", "isPublic 0:True", "name 0:Spring Contest",
            "Contest No1", "Contest Code 1:contest-clan", "isPublic 1:False", "name 1:Clan Contest"
        }, Sample("getContest"));
    }

    [Fact]
    public void GetLeaderboardLogsTheFourBest()
    {
        UseStore(s => User(s, "player@mail.example")["score"] = 1000);
        Assert.Equal(new[] { "0 Plain Player", "0 1000", "1 Player One", "1 900", "2 Demo Player", "2 450", "3 Device Player", "3 300" }, Sample("getLeaderboard"));
    }

    [Fact]
    public void GetUserByMailLogsTheName()
    {
        UseStore();
        Assert.Equal(new[] { "NamePlayer Dot One" }, Sample("getUserByMail"));
        UseStore(s => User(s, "player.one@mail.example")["password"] = "another");
        Sample("getUserByMail");
        Assert.Equal("Wrong mail or password", beintooSDK.stream.error);
    }

    [Fact]
    public void VGoodRequestsAnswerWithTheUsersId()
    {
        UseStore();
        Assert.Equal(new[] { "user-device" }, Sample("vGoodByGUID"));
        Assert.Equal(new[] { "user-device" }, Sample("vGoods"));
        Assert.Equal(new[] { "user-test" }, Sample("vGoodShowByUser", 6));
        Assert.Equal(new[] { "user-plain" }, Sample("vGoodsByUser", 6));
    }
}
