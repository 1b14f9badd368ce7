/*
 * Checks that opening Splash readies both ad providers, stays on Splash after Host runs 1.1, then
 * reaches MainMenu.
 */
using ChartboostSDK;
using UnityEngine.Advertisements;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashSetsUpAdsAndOpensMainMenu()
    {
        Play.Open("Splash");
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
        Assert.True(Advertisement.IsReady("rewardedVideoZone"));
        Host.Run(1.1f);
        Assert.Equal("Splash", Host.Scene);
        // Runs add up to 1.3, so the switch must fall after 1.1 and by 1.3.
        Host.Run(0.2f);
        Assert.Equal("MainMenu", Host.Scene);
    }
}
