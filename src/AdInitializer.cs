/*
 * Starts the ad SDKs and a top banner once per process, and gives scenes static entry points for
 * interstitials, rewarded videos, banners and store or social links. Each Start reads the ids from
 * PELSALIASettings into the new instance and stores that instance in intance. AdMob interstitials
 * are built through intance, so an AdInitializer must have started before any AdMob path runs.
 * Interstitial requests fall through a chain of AdMob, then Chartboost, then Unity Ads, then AdMob
 * again unless that AdMob load has just failed. The per-screen methods alternate between AdMob and
 * Chartboost using flags saved in PlayerPrefs, so the alternation carries over between sessions.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdInitializer : MonoBehaviour
{

    /// <summary>
    /// Set in InitializeIds; MoreAppsButtonPress compares it with each Brand value to pick the URL
    /// to open.
    /// </summary>
    public static Brand ApplicationUploadBrand;
    
    public static string MORE_APPS_URL_PELSALIA = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static string MORE_APPS_URL_PELSALIA1 = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string MORE_APPS_URL_PELSALIA4 = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string MORE_APPS_URL_PELSALIA3 = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string MORE_APPS_URL_PELSALIA2 = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string MORE_APPS_URL_PELSALIA5 = "https://play.google.com/store/apps/developer?id=Example+Studio";

    /// <summary>
    /// These id fields are overwritten in InitializeIds before Start uses any of them.
    /// </summary>
    private string FLURRY_API_ANDROID = "YOUR_FLURRY_API_KEY_ANDROID";
    private string FLURRY_API_IOS = "YOUR_FLURRY_API_KEY_IOS";

    /// <summary>
    /// Passed to Advertisement.Initialize in Start.
    /// </summary>
    private string UNITY_ADS = "YOUR_UNITY_ADS_GAME_ID";
    private string UNITY_PROJECT_ID = "YOUR_UNITY_PROJECT_ID";

    /// <summary>
    /// The banner id is read in Start, and the interstitial id in CreateAndLoadInterstitial.
    /// </summary>
    private string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
    private string adUnitIdIntestetial = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
  
    /// <summary>
    /// Holds only the most recently created interstitial; each CreateAndLoadInterstitial call
    /// replaces it.
    /// </summary>
    public static InterstitialAd interstitial;
    public static BannerView bannerView;

    /// <summary>
    /// Static so that it survives scene loads that create new AdInitializer instances, which keeps
    /// SDK setup and banner creation to once per process.
    /// </summary>
    private static bool initialized = false;
    /// <summary>
    /// True only while the AdFailedToLoad handler runs ShowChartboost, so that ShowUnityAds does
    /// not send the request back to AdMob.
    /// </summary>
    private static bool admobLoadFailed = false;

    /// <summary>
    /// The last AdInitializer whose Start ran; ShowAdmobIntestetial calls through it.
    /// </summary>
    public static AdInitializer intance = null;

    /// <summary>
    /// Each call builds a new interstitial, which shows itself as soon as it loads. A failed load
    /// is destroyed and falls through to Chartboost, then Unity Ads, but not back to AdMob.
    /// </summary>
    public void CreateAndLoadInterstitial()
    {
        // The local copy lets each handler act on its own ad even after a later call replaces the
        // static field.
        InterstitialAd ad = interstitial = new InterstitialAd(adUnitIdIntestetial);

        interstitial.AdClosed += (object sender, EventArgs args) =>
        {
            ad.Destroy();
        };

        // Showing is asynchronous: the caller returns at once, and the ad appears whenever this
        // load finishes.
        interstitial.AdLoaded += (object sender, EventArgs args) =>
        {
            ad.Show();
        };

        interstitial.AdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) =>
        {
            ad.Destroy();
            // Trace: the load fails, the flag is set, Chartboost has nothing cached, and
            // ShowUnityAds finds nothing ready, so it stops here instead of starting a new AdMob
            // load. The flag is cleared afterwards so that later fallbacks can reach AdMob again.
            admobLoadFailed = true;
            ShowChartboost();
            admobLoadFailed = false;
        };

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }

    /// <summary>
    /// The signature matches the Chartboost dismiss and click events, so the interstitial is
    /// re-cached at the location that raised the event.
    /// </summary>
    private static void CacheChartboost(ChartboostSDK.CBLocation location)
    {
        Debug.Log("I am Caching Chartboost");
        ChartboostSDK.Chartboost.cacheInterstitial(location);
       

    }

    /// <summary>
    /// Runs on every Start, even after setup has run once, so each new instance gets the configured
    /// ids; only the Android getters are read.
    /// </summary>
    private void InitializeIds()
    {

        FLURRY_API_ANDROID = PELSALIASettings.getFLURRY_API_ANDROID();
        FLURRY_API_IOS = PELSALIASettings.getFLURRY_API_IOS();


        // Primes the caches at the Default location, which is the location all the show methods
        // here use.
        ChartboostSDK.Chartboost.cacheMoreApps(ChartboostSDK.CBLocation.Default);
        ChartboostSDK.Chartboost.cacheInPlay(ChartboostSDK.CBLocation.Default);
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

        // Both dismiss and click re-cache the Chartboost interstitial, so that the next
        // ShowChartboost can find one ready. Each Start takes the handler off first, so it is
        // subscribed once.
        ChartboostSDK.Chartboost.didDismissInterstitial -= CacheChartboost;
        ChartboostSDK.Chartboost.didClickInterstitial -= CacheChartboost;
        ChartboostSDK.Chartboost.didDismissInterstitial += CacheChartboost;
        ChartboostSDK.Chartboost.didClickInterstitial += CacheChartboost;

        UNITY_ADS = PELSALIASettings.getUNITY_ADS_ANDROID();
        UNITY_PROJECT_ID = PELSALIASettings.getUNITY_PROJECT_ID_ANDROID();

        adUnitId = PELSALIASettings.getAD_UNIT_ID_ANDROID();
        adUnitIdIntestetial = PELSALIASettings.getAD_UNIT_ID_INTERSTETIAL_ANDROID();

        ApplicationUploadBrand = PELSALIASettings.getAPPLICATION_UPLOAD_BRAND_ANDROID();

    }

    // Use this for initialization
    void Start()
    {
        // Set before the initialized check, so the newest instance becomes the one that the static
        // AdMob calls use.
        intance = this;
        InitializeIds();

        if (!initialized) {


            try
            {
                // Set before the SDK calls, so a failure inside the try is logged once and not
                // retried on later Starts.
                initialized = true;
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
                Debug.Log("Initializing Ads");
                Advertisement.Initialize(UNITY_ADS);
                Debug.Log("Registring unity analytics with " + UNITY_PROJECT_ID);
                // The banner is kept in a static field so that later scenes can show or hide it
                // through ShowBannerView and HideBannerView.
                bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
                AdRequest request = new AdRequest.Builder().Build();
                bannerView.LoadAd(request);
                bannerView.Show();



            }
            catch (Exception e) { Debug.Log("Error Initializing Ads"); }


        }

    }

    public static void ShowCBMoreApps() {
        Debug.Log("Showing Chartboost more apps");
        ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);


    }

    /// <summary>
    /// Fallback chain: Chartboost, then Unity Ads, then AdMob unless AdMob's load has just failed.
    /// If nothing is cached, the request goes down the chain, and a Chartboost cache is queued for
    /// next time.
    /// </summary>
    public static void ShowChartboost()
    {


        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            ShowUnityAds();
        }

        

    }

    /// <summary>
    /// When no rewarded video is cached, it queues one and falls back to ShowUnityAds, which shows
    /// a regular ad with no reward callback.
    /// </summary>
    public static void ShowChartboostRewardedVideo()
    {



        
        if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
        }
        else {
            ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
            ShowUnityAds(); 
        }
       
       

    }

    public static void ShowBannerView() {
        try
        {
            // Only shows on Android, while HideBannerView hides on any platform; exceptions, such
            // as a banner that was never created, are only logged.
            if (Application.platform == RuntimePlatform.Android)
            {
                bannerView.Show();
            }
        }
        catch (Exception e) {
            Debug.Log("Exception Hiding Banner");
        }


    }


    public static void HideBannerView()
    {
        try
        {
            bannerView.Hide();  
        }
        catch (Exception e) {
            Debug.Log("Exception Hiding Banner");
        }


    }

    public void LogFlurryEvent(string e) {
        try {

        }catch(Exception exp){
            Debug.Log("Loging Flurry");
        }
    }

    
    /// <summary>
    /// Shows only when the rewardedVideoZone placement is ready and otherwise does nothing;
    /// HandleShowResult only logs the outcome.
    /// </summary>
    public static void ShowUnityAdIncentivized()
    {

        

        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideoZone",options);
        }

    }

    public static void HandleShowResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
               
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
               
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
               
                break;
        }

       

    }
    /// <summary>
    /// Reports once: the video's result when it is shown, false when none is ready.
    /// </summary>
    public static void ShowUnityAdIncentivized(Action<bool> onVideoPlayed)
    {

        if (Advertisement.isReady("rewardedVideoZone"))
        {
            var options = new ShowOptions();
            options.pause = true;
            // Finished maps to true, and Skipped or Failed to false, so the caller is told once
            // per video.
            options.resultCallback = result =>
            {
                switch (result)
                {
                    case ShowResult.Finished:
                        onVideoPlayed(true);
                        break;
                    case ShowResult.Skipped:
                        onVideoPlayed(false);
                        break;
                    case ShowResult.Failed:
                        onVideoPlayed(false);
                        break;
                }
            };

            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
            onVideoPlayed(false);
        }

    }

    /// <summary>
    /// End of the fallback chain: when Unity Ads has nothing ready and the call did not come from a
    /// failed AdMob load, AdMob is tried; otherwise nothing is shown. Exceptions are only logged.
    /// </summary>
    public static void ShowUnityAds()
    {
        try
        {
            Debug.Log("Trying To Show Unity Ads");
            if (Advertisement.isReady(null))
            {
                Debug.Log("Showing Unity Ads");
                Advertisement.Show();
            }
            else if (!admobLoadFailed)
            {
                ShowAdmobIntestetial();
            }
        }
        catch (Exception e)
        {
            Debug.Log("Loging Flurry");
        }
    }


    /// <summary>
    /// Instance wrappers that let the static banner methods be called through this component.
    /// </summary>
    public void HideBannerViewNonStatic()
    {
       HideBannerView();
    }
    public void ShowBannerViewNonStatic()
    {
        ShowBannerView();
    }



    /// <summary>
    /// Requires intance to have been set by a Start; the ad appears later, once its load finishes.
    /// </summary>
    public static void ShowAdmobIntestetial()
    {
        intance.CreateAndLoadInterstitial();
    }
    

     /// <summary>
     /// A missing key reads as 0, so the first call uses AdMob and stores 1, and the next call uses
     /// Chartboost and stores 0. Each screen has its own key, so the screens alternate
     /// independently.
     /// </summary>
     public static void ShowGamePlayStartAdd()
    {
       int val =  PlayerPrefs.GetInt("AdsGameStartEvenOdd");
        if (val == 0)
        {
            PlayerPrefs.SetInt("AdsGameStartEvenOdd", 1);
             ShowAdmobIntestetial();
        } 
        else {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGameStartEvenOdd", 0);
        }
     }
     /// <summary>
     /// Same alternation as the game-start ad, with its own pause key.
     /// </summary>
     public static void ShowGamePausedAdd()
     {
        int val = PlayerPrefs.GetInt("AdsGamePauseEvenOdd");
        if (val == 0)
        {
            PlayerPrefs.SetInt("AdsGamePauseEvenOdd", 1);
             ShowAdmobIntestetial();
             
        }
        else {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGamePauseEvenOdd", 0);
        }
     }
     /// <summary>
     /// Same alternation, keyed to the completion screen.
     /// </summary>
     public static void ShowGameCompleteScreenAdd()
     {
        int val = PlayerPrefs.GetInt("AdsGameCompleteEvenOdd");
        if (val == 0)
        {
            PlayerPrefs.SetInt("AdsGameCompleteEvenOdd", 1); 
            ShowAdmobIntestetial();
        }
        else {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGameCompleteEvenOdd", 0);
        }
     }
     /// <summary>
     /// Same alternation, keyed to the fail screen.
     /// </summary>
     public static void ShowGameFaillScreenAdd()
     {

         int val = PlayerPrefs.GetInt("AdsGameFailEvenOdd");
        if (val == 0)
        {
            PlayerPrefs.SetInt("AdsGameFailEvenOdd", 1);
             ShowAdmobIntestetial();
          
        }
        else {
            ShowChartboost();
            PlayerPrefs.SetInt("AdsGameFailEvenOdd", 0);
        }
     }

    /// <summary>
    /// Starts the chain at Unity Ads instead of alternating.
    /// </summary>
    public static void ShowBackToMainMenuScreenAdd()
     {
        ShowUnityAds();
     }




    /// <summary>
    /// Instance wrappers for the static screen-ad methods.
    /// </summary>
    public void ShowGamePlayStartAddNonStatic()
    {

        ShowGamePlayStartAdd();
     }

    public void ShowGamePausedAddNonStatic()
    {
        ShowGamePausedAdd();
     }
    public void ShowGameCompleteScreenAddNonStatic()
    {
        ShowGameCompleteScreenAdd();
     }
    public  void ShowGameFaillScreenAddNonStatic()
    {
        ShowGameFaillScreenAdd();
     }
    public void ShowBackToMainMenuScreenAddNonStatic()
    {
        ShowBackToMainMenuScreenAdd();
    }



     public static void StartGamePlay()
     {
        AdInitializer.HideBannerView();
     }

     /// <summary>
     /// Range(0, 10) with int bounds gives 0 to 9, so the values 0 to 4 (half the cases) go to
     /// AdMob and 5 to 9 go to Chartboost.
     /// </summary>
     public static void ShowRandomIntertetial()
     {
         try
         {
             int val = UnityEngine.Random.Range(0, 10);
             if (val < 5) 
             {
                 ShowAdmobIntestetial();

             }
             else
             {
                 ShowChartboost();
             }
         }
         catch (Exception e)
         {
             Debug.Log("Loging Flurry");
         }
     }

    /// <summary>
    /// The checks are separate ifs, but the brand holds one value, so at most one URL opens; a
    /// brand with no match opens nothing.
    /// </summary>
    public  static void MoreAppsButtonPress()
    {
         
        if (ApplicationUploadBrand == Brand.PELSALIA1)
        {
            Application.OpenURL(MORE_APPS_URL_PELSALIA1);
         }
		
		
		
		if (ApplicationUploadBrand == Brand.PELSALIA)
        {
            Application.OpenURL(MORE_APPS_URL_PELSALIA);
         }
		 
		 
		if (ApplicationUploadBrand == Brand.PELSALIA3)
        {
            Application.OpenURL(MORE_APPS_URL_PELSALIA3);
         }
		 
		if (ApplicationUploadBrand == Brand.PELSALIA4)
        {
            Application.OpenURL(MORE_APPS_URL_PELSALIA4);
         }
		
		if (ApplicationUploadBrand == Brand.PELSALIA2)
        {
            Application.OpenURL(MORE_APPS_URL_PELSALIA2);
         }
		 
		 if (ApplicationUploadBrand == Brand.PELSALIA5)
        {
            Application.OpenURL(MORE_APPS_URL_PELSALIA5);
         }
		
		
    }

    public static void FBButtonClick()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public static void TwitterButtonClick()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }

    public static void YoutubeButtonClick()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public static void GPlusButtonClick()
    {
       
        
    }

    /// <summary>
    /// The package name from settings; RateUsButtonPress appends it to the store details URL.
    /// </summary>
    public static string GetbundleIdentifier()
    {

        return PELSALIASettings.getANDROID_PACKAGE();
    }

    public static string GetbundleVersion()
    {

        return PELSALIASettings.getBUNDLE_VERSION();
        
    }
    public static string GetproductName()
    {

        return PELSALIASettings.getNAME();
        
        
    }

    public static void RateUsButtonPress()
    {
        
           Application.OpenURL("https://play.google.com/store/apps/details?id=" + GetbundleIdentifier());
      
    }


    
    // Update is called once per frame
    void Update()
    {

    }
}
