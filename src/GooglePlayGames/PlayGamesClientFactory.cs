/*
 * Picks the Play Games client implementation. Inside the Unity editor it returns a DummyClient and
 * ignores the configuration. Any other build gets a NativeClient built from the configuration
 * around a new AndroidClient.
 */
namespace GooglePlayGames
{
    /// <summary>
    /// Factory to instantiate the platform appropriate version of IPlayGamesClient
    /// </summary>
    internal class PlayGamesClientFactory
    {
        internal static GooglePlayGames.BasicApi.IPlayGamesClient
        GetPlatformPlayGamesClient(GooglePlayGames.BasicApi.PlayGamesClientConfiguration config)
        {
            if (UnityEngine.Application.isEditor)
            {
                // Return Dummy for Editor
                GooglePlayGames.OurUtils.Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                GooglePlayGames.OurUtils.Logger.d("Creating Android IPlayGamesClient Client");
                // There is no per-platform check beyond the editor test, so every player build
                // takes this Android-backed path.
                return new GooglePlayGames.Native.NativeClient(config, new GooglePlayGames.Android.AndroidClient());
            }
        }
    }
}
