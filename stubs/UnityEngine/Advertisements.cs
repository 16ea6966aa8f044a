// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown, and
// every rewarded video is reported as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions showOptions) { showOptions.resultCallback(ShowResult.Finished); }
    }
}
