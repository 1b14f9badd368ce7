// Stand-in for the Chartboost SDK (ChartboostSDK): no ad is shown. A cache makes has… true; a show
// uses the cached ad up, logs one line, and the player's dismissal raises didDismissInterstitial.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly HashSet<(string, CBLocation)> cached = new HashSet<(string, CBLocation)>();

        public static event Action<CBLocation> didDismissInterstitial;
#pragma warning disable CS0414 // raised when the player clicks an ad, which no ad here shows
        public static event Action<CBLocation> didClickInterstitial;
#pragma warning restore CS0414

        public static void cacheInterstitial(CBLocation location) => cached.Add(("interstitial", location));
        public static bool hasInterstitial(CBLocation location) => cached.Contains(("interstitial", location));

        /// <summary>
        /// In this stub no ad is shown, and didDismissInterstitial is raised at once, inside the
        /// call. The real SDK raises it only when the player closes the shown ad.
        /// </summary>
        public static void showInterstitial(CBLocation location)
        {
            Show("interstitial", location);
            didDismissInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location) => cached.Add(("rewarded video", location));
        public static bool hasRewardedVideo(CBLocation location) => cached.Contains(("rewarded video", location));
        public static void showRewardedVideo(CBLocation location) => Show("rewarded video", location);
        public static void cacheMoreApps(CBLocation location) => cached.Add(("more apps", location));
        public static void showMoreApps(CBLocation location) => Show("more apps", location);
        public static void cacheInPlay(CBLocation location) => cached.Add(("in play", location));

        static void Show(string kind, CBLocation location)
        {
            cached.Remove((kind, location));
            Debug.Log("[Chartboost] " + kind + " shown");
        }

        internal static void Reset()
        {
            cached.Clear();
            didDismissInterstitial = null;
            didClickInterstitial = null;
        }
    }
}
