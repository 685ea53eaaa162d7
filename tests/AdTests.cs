/*
 * Each test drives AdManager's static calls on a fresh scene and judges them only by the console
 * text captured in log, where each ad, analytics, purchase and Tapjoy path leaves its own
 * recognisable line.
 */
using System;
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
    [Fact]
    public void NoAdCallGoesOutWhenAdsWereBoughtOff()
    {
        // With AdsRemoved at 1, every ad call below must write nothing, so one stray line fails
        // the test.
        PlayerPrefs.SetInt("AdsRemoved", 1);
        AdManager.LoadMopubInterstitial();
        AdManager.LoadMopubVideo();
        // Marking the interstitial loaded means an empty log shows the show itself was blocked,
        // not just skipped for lack of a loaded ad.
        MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.DONELOADING;
        AdManager.showInterstitial();
        AdManager.ShowMopubVideo();
        AdManager.ShowPHContent(AdManager.PH_GAMELAUNCH);
        AdManager.loadBanner();
        AdManager.showAdmob();
        Assert.Equal(string.Empty, log.ToString());
    }

    [Fact]
    public void InterstitialAndVideoFollowTheMoPubState()
    {
        AdManager.showInterstitial();
        Assert.Contains("Mopub Interstitial not loaded : NOTLOADED", log.ToString());
        MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.ISLOADING;
        // While a load is in flight (ISLOADING), a new request must not start another one.
        AdManager.RequestAdMobInterstitial();
        Assert.DoesNotContain("MoPub request", log.ToString());
        MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.NOTLOADED;
        AdManager.RequestAdMobInterstitial();
        AdManager.ShowMopubVideo();
        Assert.Contains("Mopub video not loaded : NOTLOADED", log.ToString());
        // This show succeeds only because of the request made just above while the state was
        // NOTLOADED; the video needs its own LoadMopubVideo first.
        AdManager.showInterstitial();
        Assert.Contains("MoPub show " + AdManager.MP_AllInterstitial, log.ToString());
        AdManager.LoadMopubVideo();
        AdManager.ShowMopubVideo();
        Assert.Contains("MoPub show " + AdManager.MP_VIDEO, log.ToString());
    }

    [Fact]
    public void UpsightContentReachesTheManagerOrIsDropped()
    {
        AdManager.ShowPHContent(AdManager.PH_STOREOPEN);
        Assert.Contains("Upsight content request: " + AdManager.PH_STOREOPEN, log.ToString());
        // With the tagged UpsightManager object gone, content requests are dropped and the
        // manager's log line never appears.
        UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("UpsightManager"));
        AdManager.ShowPHContent(AdManager.PH_LEVELCOMPLETE);
        Assert.DoesNotContain("Upsight content request: " + AdManager.PH_LEVELCOMPLETE, log.ToString());
    }

    /// <summary>
    /// The smallest offer at or above the need is bought, or the largest when none covers it: 1000
    /// coins gives coins_1200, and 9999 coins gives coins_6000.
    /// </summary>
    [Theory]
    [InlineData(true, 1000, "coins_1200")]
    [InlineData(true, 9999, "coins_6000")]
    [InlineData(false, 100, "cash_120")]
    [InlineData(false, 9999, "cash_600")]
    public void ClosestOfferCoversTheNeedOrIsTheLargest(bool isCoin, int needed, string product)
    {
        AdManager.showClosestOffer(isCoin, needed);
        Assert.Contains("GoogleIAB purchase " + product + ": not paid", log.ToString());
    }

    [Fact]
    public void CoinOffersAppendToThePromoStringAndLogIt()
    {
        Constants.promoString = "Store";
        AdManager.showClosestOffer(true, 500);
        // 500 is met exactly by the 500 offer, while 501 moves up to 1200; each pick is appended
        // after a colon, and the whole string is logged as a design event.
        AdManager.showClosestOffer(true, 501);
        Assert.Equal("Store:BuyCoins500:BuyCoins1200", Constants.promoString);
        Assert.Contains("GameAnalytics design event: Store:BuyCoins500:BuyCoins1200", log.ToString());
    }

    [Fact]
    public void BannerLoadsShowsHidesAndIsDestroyed()
    {
        AdManager.loadBanner();
        AdManager.showAdmob();
        AdManager.hideAdmob();
        AdManager.DestroyAdmobBanner();
        // Showing after destruction must log nothing, since the expected lines are compared one
        // for one.
        AdManager.showAdmob();
        string banner = "AdMob banner " + AdManager.AdMob_BannerAd;
        Assert.Equal(new[] { banner + " loaded", banner + " shown", banner + " hidden", banner + " destroyed" },
            log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void TapjoyConnectsAndDesignEventsReachGameAnalytics()
    {
        AdManager.initTapJoy();
        AdManager.LogGAEvent("Menu:Open");
        Assert.Contains("Tapjoy connect " + AdManager.TAPJOY_APP_ID, log.ToString());
        Assert.Contains("GameAnalytics design event: Menu:Open", log.ToString());
    }
}
