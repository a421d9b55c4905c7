// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No ad network is reached: once
// initialised every placement is ready, and the stand-in viewer watches each ad to the end.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool mInitialized;

        public static void Initialize(string gameId)
        {
            mInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return mInitialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Log.WriteLine("ad " + placementId + " watched");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
