// Stand-in for the MoPub SDK, an ad service: a request leaves the interstitial loaded at once, and a
// show logs the ad unit and puts the state back to not loaded.
using UnityEngine;

public class MoPubManager
{
    public enum INTERSTITIAL_STATES { NOTLOADED, ISLOADING, DONELOADING }

    public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.NOTLOADED;
}

public static class MoPubAndroid
{
    public static void requestInterstitialAd(string adUnitId, string keywords)
    {
        Debug.Log("MoPub request " + adUnitId);
        MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.DONELOADING;
    }

    public static void showInterstitialAd(string adUnitId)
    {
        Debug.Log("MoPub show " + adUnitId);
        MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.NOTLOADED;
    }
}

namespace MoPubInternal.ThirdParty.MiniJSON
{
}
