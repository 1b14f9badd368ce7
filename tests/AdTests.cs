/*
 * Drives the AdsTest and Samples scenes by clicking their buttons, then checks which ads, links
 * and tween movements follow by reading what the ad networks and URL opening write to Host.Log.
 * Each ad test starts through Open. Ads narrows the log to the three networks' lines, kept in the
 * order written, so whole sequences can be compared. Fallbacks are forced by setting NoFill on a
 * network's ad class. Host.Reset between steps starts the engine over with an empty log.
 */
using System;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests
{
    /// <summary>The AdsTest scene, with the log of its set-up cleared.</summary>
    static void Open()
    {
        Play.Open("AdsTest");
        // Without this, lines logged while the scene starts would sit ahead of the clicks' lines
        // and shift positional checks such as Take(3) and Ads()[3].
        Host.Log.Clear();
    }

    static string[] Ads() => Host.Log.Where(l => l.StartsWith("[AdMob]") || l.StartsWith("[Chartboost]") || l.StartsWith("[UnityAds]")).ToArray();

    [Fact]
    public void AdsTestButtonsShowTheirAds()
    {
        Open();
        // Seven clicks are expected to give six ad lines. The fourth line may come from AdMob or
        // Chartboost, so it is matched by pattern instead of equality.
        foreach (var button in new[] { "Interstitial", "HideBanner", "ShowBanner", "BackToMenuAd", "RandomAd", "ChartboostRewarded", "ChartboostRewarded" })
            Play.Click(button);
        Assert.Equal(new[] { "[AdMob] interstitial shown", "[AdMob] banner hidden", "[UnityAds] video shown" }, Ads().Take(3));
        Assert.Matches(@"^\[(AdMob|Chartboost)\] interstitial shown$", Ads()[3]);
        Assert.Equal(new[] { "[UnityAds] video shown", "[Chartboost] rewarded video shown" }, Ads().Skip(4));
    }

    [Fact]
    public void InterstitialFallsBackToChartboostThenUnityAdsAndNotBackToAdMob()
    {
        Open();
        // With AdMob's interstitial given no fill, the Interstitial button must end on Chartboost
        // and log nothing else from the networks.
        InterstitialAd.NoFill = true;
        Play.Click("Interstitial");
        Assert.Equal("[Chartboost] interstitial shown", Ads().Single());
        Host.Reset();
        InterstitialAd.NoFill = true;
        // After the reset, the same no-fill call made through AdInitializer is expected to skip
        // Chartboost and land on Unity Ads.
        AdInitializer.ShowAdmobIntestetial();
        Assert.Equal("[UnityAds] video shown", Ads().Single());
        Host.Reset();
        // With both AdMob and Unity Ads unfilled, nothing is shown at all, so the chain does not
        // wrap round to AdMob. Chartboost still reports an interstitial for the default location.
        InterstitialAd.NoFill = Advertisement.NoFill = true;
        AdInitializer.ShowAdmobIntestetial();
        Assert.Empty(Ads());
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
    }

    [Fact]
    public void EachAdKeyAlternatesBetweenAdMobAndChartboost()
    {
        Open();
        foreach (var button in new[] { "StartAd", "PauseAd", "CompleteAd", "FailAd", "StartAd", "PauseAd", "CompleteAd", "FailAd", "StartAd" })
            Play.Click(button);
        string admob = "[AdMob] interstitial shown", chartboost = "[Chartboost] interstitial shown";
        // Each key toggles on every press: the first press shows AdMob, the second Chartboost, the
        // third AdMob again. The first round of four keys gives four AdMob lines, the second round
        // four Chartboost lines, and the ninth click AdMob.
        Assert.Equal(Enumerable.Repeat(admob, 4).Concat(Enumerable.Repeat(chartboost, 4)).Append(admob), Ads());
        // The stored flags trace the same toggle from 0. StartAd was pressed three times (0 to 1
        // to 0 to 1) and FailAd twice, ending back at 0.
        Assert.Equal(1, PlayerPrefs.GetInt("AdsGameStartEvenOdd"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsGameFailEvenOdd"));
    }

    [Fact]
    public void RewardedVideoReportsOnce()
    {
        Open();
        Play.Click("Rewarded");
        // One click may give only one Rewarded line. The direct call made afterwards must still
        // report a successful showing.
        Assert.Equal(new[] { "Rewarded video played: True" }, Host.Log.Where(l => l.StartsWith("Rewarded")));
        AdInitializer.ShowUnityAdIncentivized();
        Assert.Contains("The ad was successfully shown.", Host.Log);
    }

    [Fact]
    public void MoreAppsOpensOnePageForEachBrand()
    {
        Open();
        foreach (Brand brand in Enum.GetValues(typeof(Brand)))
        {
            AdInitializer.ApplicationUploadBrand = brand;
            // The log is cleared for each brand so Assert.Single sees only that press. Every brand
            // is expected to open the same developer page.
            Host.Log.Clear();
            AdInitializer.MoreAppsButtonPress();
            Assert.Equal("[OpenURL] https://play.google.com/store/apps/developer?id=Example+Studio", Assert.Single(Host.Log));
        }
    }

    [Fact]
    public void LinksAndAppFactsComeFromTheSettings()
    {
        Open();
        foreach (var button in new[] { "Facebook", "Twitter", "YouTube", "RateUs" }) Play.Click(button);
        Assert.Equal(new[] { "[OpenURL] https://www.facebook.com/ExampleStudio/", "[OpenURL] https://twitter.com/examplestudio",
            "[OpenURL] https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", "[OpenURL] https://play.google.com/store/apps/details?id=com.examplestudio.YOUR_GAME" },
            Host.Log.Where(l => l.StartsWith("[OpenURL]")));
        // The bundle id, version and product name must match the id used in the Rate Us link
        // above.
        Assert.Equal(("com.examplestudio.YOUR_GAME", "1.0", "YOUR_GAME_NAME"),
            (AdInitializer.GetbundleIdentifier(), AdInitializer.GetbundleVersion(), AdInitializer.GetproductName()));
        Assert.Equal(Brand.PELSALIA, AdInitializer.ApplicationUploadBrand);
    }

    [Fact]
    public void SampleCubesMoveAndTurnAndTheInfoLinkOpens()
    {
        Play.Open("Samples");
        Transform move = Play.Find("MoveCube").transform, turn = Play.Find("RotateCube").transform;
        // The moving cube reaches x = 2 after 1.1 s, and is back at 0 by 2.1 s as its ping-pong
        // returns.
        Host.Run(1.1f);
        Assert.Equal(2, move.position.x, 2);
        Host.Run(0.3f);
        // sin(π/4) ≈ 0.707 is the quaternion x of a 90-degree turn about x, since x = sin(angle /
        // 2). Abs accepts either direction of turn.
        Assert.Equal(Math.Sin(Math.PI / 4), Math.Abs(turn.localRotation.x), 2);
        Host.Run(0.7f);
        Assert.Equal(0, move.position.x, 2);
        Host.Run(0.3f);
        Assert.Equal(0, turn.localRotation.x, 2);
        Assert.Contains(Host.GuiLabels, l => l.StartsWith("iTween can spin"));
        Play.Click("http://itween.pixelplacement.com");
        Host.Frame();
        Assert.Equal("[OpenURL] http://itween.pixelplacement.com", Host.Log.Last());
    }
}
