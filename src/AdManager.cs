/*
 * Static entry point for the game's ads, analytics and purchase offers. It keeps a single shared
 * bottom banner in one BannerView, requests and shows full-screen and video ads through the MoPub
 * Android bridge, and looks up the Upsight content manager by scene tag whenever a placement is
 * asked for. Most public methods check PreferenceManager.AdsRemoved first and do nothing when it
 * is set, so callers need not check it themselves. Full-screen ads follow a load-then-show order:
 * a Load call has to bring MoPubManager's state to DONELOADING before the matching Show call
 * displays anything. The instance methods are ad event handlers that only print.
 */
using UnityEngine;
using System;
using GameAnalyticsSDK;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using It.Unity.InAppReview;
using MoPubInternal.ThirdParty.MiniJSON;

public class AdManager
{

    #region Fields
    public const string PACKAGE_NAME = "com.norrelia.alien.space.shooter";

    public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";
    public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";

    public const string FB_LIKE = "https://www.facebook.com";

    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

    public const string AFW_API_KEY = "YOUR_AFW_API_KEY";
    public const string LB_INTERSTITIAL_ID = "YOUR_LEADBOLT_INTERSTITIAL_ID";

    /// <summary>
    /// Placement tags for ShowPHContent; MainMenu passes the literal "main_menu" rather than
    /// PH_MAINMENU, so the two have to stay equal.
    /// </summary>
    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_LEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string PH_MAINMENU = "main_menu";

    // AdMob AD Unit IDs
    public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    public const int P_ANDROID = 0;
    public const int P_AMAZON = 1;

    /// <summary>
    /// Holds 0, the same value as P_ANDROID.
    /// </summary>
    public const int PLATFORM = 0;

    /*MOPUB ADS : START*/

    // Advertisement ID
    public const string MP_BannerAd = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
    public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
    public const string MP_VIDEO = "YOUR_MOPUB_VIDEO_AD_UNIT_ID";


    /*MOPUB ADS : END*/

    private static BannerView bannerView;
    private static InterstitialAd interstitial;
    #endregion

    #region Static Fields
    public static bool Islaunched = false;
    public static bool isRateUsShowing = false;
    public static bool TAPJOY_INIT = false;
    public static bool areAdsInit = false;

    public static bool isBannerLoaded = false;
    public static bool isAdmobCalled = false;
    public static bool areAdsInitialized = false;
    public static bool isExitPressed = false;
    public static bool showInterstatialWhenLoaded = false;
    #endregion

    #region Methods

    public static string GA_GameplayTutorial_String = String.Empty;

    /// <summary>
    /// Hides the banner without destroying it, so showAdmob can display the same banner again
    /// without reloading it.
    /// </summary>
    public static void HideAdmobBanner()
    {
        if (bannerView != null)
            bannerView.Hide();
    }

    /// <summary>
    /// Destroys the native banner and clears the field, so the next loadBanner builds a fresh
    /// BannerView. A second call finds null and does nothing.
    /// </summary>
    public static void DestroyAdmobBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
    }

    public static void initTapJoy()
    {
        TapjoyPlugin.RequestTapjoyConnect(TAPJOY_APP_ID, TAPJOY_APP_SECRET_KEY);
    }

    public static void loadBanner()
    {
        // With ads removed, no banner is created or loaded.
        if (PreferenceManager.AdsRemoved)
            return;
        // One BannerView is reused, so repeated calls reload the same bottom banner instead of
        // stacking new ones.
        if (bannerView == null)
            bannerView = new BannerView(AdMob_BannerAd, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }
    

    /// <summary>
    /// Shows only a banner already built by loadBanner; before that, or after DestroyAdmobBanner,
    /// it does nothing.
    /// </summary>
    public static void showAdmob()
    {
        if (!PreferenceManager.AdsRemoved && bannerView != null)
            bannerView.Show();
    }

    public static void hideAdmob()
    {
        // Any exception thrown by the banner plugin is swallowed, so hiding the banner does not
        // interrupt the caller.
        try
        {
            HideAdmobBanner();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Calls ShowAdmobInterstitial, which calls ShowMopubInterstitial, so the ad shown is the MoPub
    /// one. Nothing is requested here, so LoadMopubInterstitial must have run earlier.
    /// </summary>
    public static void showInterstitial()
    {
        if (PreferenceManager.AdsRemoved)
        {
            return;
        }
        try
        {
            ShowAdmobInterstitial();
        }
        catch
        {
        }
    }

    public static void ShowPHContent(string tag)
    {
        if (!PreferenceManager.AdsRemoved)
        {
            Debug.Log("+++++++++++++++++++++++++++++++++++++ showing PH tag : " + tag);
            // The getter searches the scene by tag on every access, so this check and the next
            // line do two lookups. If no object tagged UpsightManager exists, the request is
            // dropped with nothing logged.
            if (upSightAdmanager == null)
                return;
            upSightAdmanager.SendContentRequest(tag);
        }
    }

    public static UpsightAdmanager upSightAdmanager
    {
        get
        {
            // The manager is looked up each time instead of being cached. It returns null when the
            // tagged object or its UpsightAdmanager component is missing.
            GameObject managerObject = GameObject.FindGameObjectWithTag("UpsightManager");
            return managerObject != null ? managerObject.GetComponent<UpsightAdmanager>() : null;
        }
    }

    /// <summary>
    /// Requests Interstitial Advertisement
    /// </summary>
    public static void RequestAdMobInterstitial()
    {
        // Despite the AdMob name, the request goes to MoPub; the state checks are in
        // LoadMopubInterstitial.
        LoadMopubInterstitial();
    }

    /// <summary>
    /// Method to show interstitial advertisement
    /// </summary>
    public static void ShowAdmobInterstitial()
    {
        ShowMopubInterstitial();
    }

    /// <summary>
    /// Requests the Mopub full advertisment.
    /// </summary>
    public static void LoadMopubInterstitial()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
                // Reads the state shared through MoPubManager. If it is already loaded or still
                // loading, the method only logs. Any other state sends a new request, so calls
                // made while a request is pending or an ad is ready send nothing more.
                if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.DONELOADING)
                {
                    if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.ISLOADING)
                    {
                        MoPubAndroid.requestInterstitialAd(MP_AllInterstitial, string.Empty);
                    }
                    else
                    {
                        Debug.Log("Mopub Interstitial is now loading");
                    }
                }
                else
                {
                    Debug.Log("Mopub Interstitial is already loaded");
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Shows the Mopub full advertisement.
    /// </summary>
    public static void ShowMopubInterstitial()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            Debug.Log("Mopub full show");
            try
            {
                // Shows the ad only in DONELOADING. In any other state it logs that state and does
                // not start a load, so the caller has to call LoadMopubInterstitial itself.
                if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.DONELOADING)
                {
                    Debug.Log("Mopub Interstitial is now Showing");
                    MoPubAndroid.showInterstitialAd(MP_AllInterstitial);
                }
                else
                {
                    Debug.Log("Mopub Interstitial not loaded : " + MoPubManager.INTERSTITIAL_AD_STATE);
                }
            }
            catch
            {
            }
        }
    }


    /// <summary>
    /// Video APIs
    /// </summary>
    public static void LoadMopubVideo()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            try
            {
                // The video unit has its own state, so a loading or loaded interstitial does not
                // hold back the video request.
                if (MoPubManager.VIDEO_AD_STATE != MoPubManager.INTERSTITIAL_STATES.DONELOADING)
                {
                    // Same three-way check as the interstitial, but keyed on VIDEO_AD_STATE. The
                    // request goes out through the same requestInterstitialAd call and differs
                    // only in the MP_VIDEO unit id.
                    if (MoPubManager.VIDEO_AD_STATE != MoPubManager.INTERSTITIAL_STATES.ISLOADING)
                    {
                        MoPubAndroid.requestInterstitialAd(MP_VIDEO, string.Empty);
                    }
                    else
                    {
                        Debug.Log("Mopub Video is now loading");
                    }
                }
                else
                {
                    Debug.Log("Mopub Video is already loaded");
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Shows the Mopub video advertisement.
    /// </summary>
    public static void ShowMopubVideo()
    {
        if (!PreferenceManager.AdsRemoved)
        {
            Debug.Log("Mopub video show");
            try
            {
                // Shows the ad only when VIDEO_AD_STATE is DONELOADING and logs the state
                // otherwise; the interstitial's state plays no part here.
                if (MoPubManager.VIDEO_AD_STATE == MoPubManager.INTERSTITIAL_STATES.DONELOADING)
                {
                    Debug.Log("Mopub video is now Showing");
                    MoPubAndroid.showInterstitialAd(MP_VIDEO);
                }
                else
                {
                    Debug.Log("Mopub video not loaded : " + MoPubManager.VIDEO_AD_STATE);
                }
            }
            catch
            {
            }
        }
    }


    /// <summary>
    /// Lead bolt apis
    /// </summary>
    public static void showLeadBolt()
    {
        
    }

    public static void loadLeadBolt()
    {

    }

    public static void closeLeadBolt()
    {

    }

    #endregion
    #region admob_events
    /// <summary>
    /// Each handler in this region only prints which event arrived, adding the message for the two
    /// FailedToLoad events. None of them changes ad state or the static flags.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

#pragma warning disable 0414
    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }
#pragma warning restore 0414
    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

#pragma warning disable 0414
    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }
#pragma warning restore 0414
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    /// <summary>
    /// GameAnalytics Methods
    /// </summary>
    public static void LogGAEvent(string eventString)
    {
        // Passes the string on unchanged as a GameAnalytics design event, where colon-separated
        // parts form an event hierarchy, like the strings built below and in MainMenu.
        GameAnalytics.NewDesignEvent(eventString);
    }

    /// <summary>
    /// Opens the purchase for the first pack whose quantity covers pNeeded. Each quantity array and
    /// its id array are read with the same index, so they must have the same length and the same
    /// order. The first match is the smallest pack only if quantities rise along the array.
    /// </summary>
    public static void showClosestOffer(bool isCoin, int pNeeded)
    {
        // -1 means no pack has been found yet.
        int siGotitAt = -1;
        if (isCoin)
        {
            for (int i = 0; i < InAppHandler.CoinsQuantityArray.Length; i++)
            {
                int q = InAppHandler.CoinsQuantityArray[i];
                if (q >= pNeeded)
                {
                    // Example: with quantities {100, 500, 1200}, pNeeded 300 stops at index 1
                    // (500). pNeeded 100 matches index 0, because the test is >=.
                    siGotitAt = i;
                    break;
                }
            }
            // No pack is large enough (pNeeded 5000 in the example above), so the last, largest
            // entry is offered instead.
            if (siGotitAt == -1)
            {
                siGotitAt = (InAppHandler.CoinsQuantityArray.Length - 1);
            }
           
            Debug.Log("Showing Coin Offer " + InAppHandler.CoinsQuantityArray[siGotitAt] + "\t Required Were " + pNeeded);
            InAppHandler.showCustomInApp(InAppHandler.CoinsInAppIDArray[siGotitAt]);
            // promoString is added to rather than replaced, so each coin offer appends a segment
            // such as ":BuyCoins500" to whatever was there, and the whole string is logged.
            Constants.promoString += ":BuyCoins" + InAppHandler.CoinsQuantityArray[siGotitAt].ToString();
            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.promoString);
        }
        else
        {
            // Mirrors the coin path over the Cash arrays, but adds nothing to promoString and logs
            // no analytics event.
            for (int i = 0; i < InAppHandler.CashQuantityArray.Length; i++)
            {
                int q = InAppHandler.CashQuantityArray[i];
                if (q >= pNeeded)
                {
                    siGotitAt = i;
                    break;
                }
            }
            if (siGotitAt == -1)
            {
                siGotitAt = (InAppHandler.CashQuantityArray.Length - 1);
            }
           
            Debug.Log("Showing Cash Offer " + InAppHandler.CashQuantityArray[siGotitAt] + "\t Required Were " + pNeeded);
            InAppHandler.showCustomInApp(InAppHandler.CashInAppIDArray[siGotitAt]);
        }
    }
}
