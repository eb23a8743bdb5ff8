// Stand-in for the Beintoo SDK: the answers' types, in the SDK's namespaces. They are also the
// records of the store file.
namespace Beintoo
{
    public class Stream
    {
        public bool isDone;
        public string error;
    }

    // An account of the service.
    public class User
    {
        public string mail, password, name, nickname, guid, userID;
        public int bescore, bedollars, score;
    }

    public class Player
    {
        public string guid;
        public int rank;
    }

    public class App
    {
        public string name, developerName, imageUrl;
    }

    public class PlayerAchivement
    {
        public int bedollars;
        public string id, name, status, unlockDate;
        public bool isSecret;
        public float precentage;
    }

    public class AppAchivement
    {
        public int bedollars;
        public string id, name;
        public bool isSecret;
        public App app;
    }
}

namespace Beintoo.BeintooLeaderboard
{
    public class Highscore
    {
        public string name;
        public Entry[] leaderboard;
    }

    public class Entry
    {
        public int score;
    }
}

namespace Beintoo.Promotions
{
    public class Contest
    {
        public string codeID, name;
        public bool isPublic;
    }
}

// The SDK's other namespaces, which the samples import and of which they use nothing.
namespace Beintoo.Views { internal class Unused { } }
namespace Beintoo.BeintooCoupons { internal class Unused { } }
namespace Beintoo.ClickDetection { internal class Unused { } }
namespace Beintoo.CoinsManager { internal class Unused { } }
namespace Beintoo.GDM { internal class Unused { } }
namespace Beintoo.InAppNotification { internal class Unused { } }
namespace Beintoo.NativeUI { internal class Unused { } }
namespace Beintoo.RemoteNotification { internal class Unused { } }
namespace Beintoo.BeintooTrivia { internal class Unused { } }
