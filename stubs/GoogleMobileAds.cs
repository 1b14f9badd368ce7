// Stand-in for Google Mobile Ads (AdMob, GoogleMobileAds.Api): no ad is shown; a show or hide logs
// one line. An interstitial load fills unless a test has switched the fill off.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public enum AdSize { SmartBanner }
    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
        public void Show() => Debug.Log("[AdMob] banner shown");
        public void Hide() => Debug.Log("[AdMob] banner hidden");
    }

    public class InterstitialAd
    {
        /// <summary>Set by a test alone: loads fail with no fill.</summary>
        public static bool NoFill;

        public event EventHandler<EventArgs> AdLoaded, AdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            if (NoFill) AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            else AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The player dismisses it at once.</summary>
        public void Show()
        {
            Debug.Log("[AdMob] interstitial shown");
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { }
    }
}
