// Stand-in for Unity Ads (UnityEngine.Advertisements): no video is shown; a show logs one line and
// reports the video finished. Ready once initialized.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
        public bool pause;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static bool isReady(string placementId) => initialized;
        public static void Show() => Debug.Log("[UnityAds] video shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[UnityAds] " + placementId + " shown");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
