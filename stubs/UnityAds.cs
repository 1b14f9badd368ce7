// Stand-in for Unity Ads (UnityEngine.Advertisements): no video is shown; a show logs one line and
// reports the video finished. Ready once initialized, unless a test has switched the fill off.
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

        /// <summary>Set by a test alone: no video is ready.</summary>
        public static bool NoFill;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId) => initialized && !NoFill;
        public static bool isReady(string placementId) => IsReady(placementId);
        public static void Show() => Debug.Log("[UnityAds] video shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[UnityAds] " + placementId + " shown");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
