// Stand-in for the Play Games plugin, a sign-in service that is not rebuilt: only the types that
// src/ names. No client signs in or talks to a server.
namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient { }

    public class PlayGamesClientConfiguration { }

    public class DummyClient : IPlayGamesClient { }
}

namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string msg) => UnityEngine.Debug.Log(msg);
    }
}

namespace GooglePlayGames.Android
{
    public class AndroidClient { }
}

namespace GooglePlayGames.Native
{
    public class NativeClient : BasicApi.IPlayGamesClient
    {
        public NativeClient(BasicApi.PlayGamesClientConfiguration configuration, Android.AndroidClient androidClient) { }
    }
}
