// Stand-in for the Unity Ads module (UnityEngine.Advertisements), an ad service that is not
// rebuilt: no ad is served. An ad is ready and watched to its end unless a test sets otherwise.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log("Unity Ads: " + placementId + " shown, " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}
