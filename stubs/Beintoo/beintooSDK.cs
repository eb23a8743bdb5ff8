// Stand-in for the Beintoo SDK and the rewards and sign-in service behind it. Each request sets
// stream to a new stream at once, waits one frame, answers from the store file (BEINTOO_STORE, else
// the store.json beside this stand-in) and then sets isDone, with error empty on success and a
// message otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Stream = Beintoo.Stream;
using Beintoo;
using Beintoo.BeintooLeaderboard;
using Beintoo.Promotions;

public static class beintooSDK
{
    public enum logType { Beintoo, loginMail }
    public enum Achivement { AppSpecific, GameSpecific }

    public static Stream stream;
    public static Player player;
    public static User logedUser;
    public static User userMail;
    public static string userID;
    public static PlayerAchivement[] playerAchivement;
    public static AppAchivement[] appAchivement;
    public static Contest[] contests;
    public static Highscore[] highscores;

    static string appKey;

    internal class StoreApp : App
    {
        public PlayerAchivement[] appSpecific;
        public AppAchivement[] gameSpecific;
        public Contest[] contests;
    }

    // The store: the accounts, the mail of this device's player, and the apps by key.
    internal class Store
    {
        public string devicePlayer;
        public List<User> users;
        public Dictionary<string, StoreApp> apps;
    }

    class Refused : Exception
    {
        public Refused(string message) : base(message) { }
    }

    static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

    static string StorePath
    {
        get { return Environment.GetEnvironmentVariable("BEINTOO_STORE") ?? Path.Combine(AppContext.BaseDirectory, "store.json"); }
    }

    static IEnumerator Request(Action<Store> answer)
    {
        Stream s = stream = new Stream();
        yield return null;
        try
        {
            answer(JsonSerializer.Deserialize<Store>(File.ReadAllText(StorePath), json));
            s.error = string.Empty;
        }
        catch (Refused e)
        {
            s.error = e.Message;
        }
        s.isDone = true;
    }

    static User SignIn(Store store, string mail, string password)
    {
        User user = store.users.Find(u => u.mail == mail);
        if (user == null || user.password != password)
            throw new Refused("Wrong mail or password");
        return user;
    }

    static User DevicePlayer(Store store)
    {
        return store.users.Find(u => u.mail == store.devicePlayer);
    }

    static void LogIn(Store store, User user)
    {
        logedUser = user;
        userID = user.userID;
        player = new Player { guid = user.guid, rank = 1 + store.users.Count(u => u.score > user.score) };
    }

    static StoreApp CurrentApp(Store store)
    {
        if (appKey == null || !store.apps.TryGetValue(appKey, out StoreApp app))
            throw new Refused("Unknown app key");
        return app;
    }

    public static void setAppKey(string key)
    {
        appKey = key;
    }

    public static IEnumerator loginPlayer(string mail, string password, logType type)
    {
        return Request(s => LogIn(s, SignIn(s, mail, password)));
    }

    // Logs in this device's player.
    public static IEnumerator loginPlayer()
    {
        return Request(s => LogIn(s, DevicePlayer(s)));
    }

    public static IEnumerator submitScore(int points)
    {
        return Request(s =>
        {
            if (logedUser == null)
                throw new Refused("No player is logged in");
            s.users.Find(u => u.mail == logedUser.mail).score += points;
            File.WriteAllText(StorePath, JsonSerializer.Serialize(s, json));
        });
    }

    public static IEnumerator logOut()
    {
        return Request(s =>
        {
            player = null;
            logedUser = null;
        });
    }

    public static IEnumerator getAchivement(Achivement kind)
    {
        return Request(s =>
        {
            StoreApp app = CurrentApp(s);
            if (kind == Achivement.AppSpecific)
                playerAchivement = app.appSpecific;
            else
            {
                appAchivement = app.gameSpecific;
                foreach (AppAchivement a in appAchivement)
                    a.app = app;
            }
            contests = app.contests;
        });
    }

    public static IEnumerator getLeaderboard(int size)
    {
        return Request(s => highscores = s.users.OrderByDescending(u => u.score).Take(size)
            .Select(u => new Highscore { name = u.name, leaderboard = new[] { new Entry { score = u.score } } }).ToArray());
    }

    public static IEnumerator getUserByMail(string mail, string password)
    {
        return Request(s => userMail = SignIn(s, mail, password));
    }

    // The vGood requests answer, for the app key that is set, with the user's id: the logged-in
    // user's, else this device's player's. Their flags and count change nothing here.
    static IEnumerator VGoodRequest()
    {
        return Request(s =>
        {
            CurrentApp(s);
            userID = (logedUser ?? DevicePlayer(s)).userID;
        });
    }

    public static IEnumerator vGoodByGUID() { return VGoodRequest(); }
    public static IEnumerator vGoodShowByUser(bool first, bool second) { return VGoodRequest(); }
    public static IEnumerator VGoods(bool flag) { return VGoodRequest(); }
    public static IEnumerator vGoodByUser(int count) { return VGoodRequest(); }
}
