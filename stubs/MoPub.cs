// Stand-in for the MoPub SDK, an ad service: a request leaves that unit's ad loaded at once, and a
// show logs the ad unit and puts that unit's state back to not loaded. The video unit keeps its own
// state.
using UnityEngine;

public class MoPubManager
{
    public enum INTERSTITIAL_STATES { NOTLOADED, ISLOADING, DONELOADING }

    public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.NOTLOADED;
    public static INTERSTITIAL_STATES VIDEO_AD_STATE = INTERSTITIAL_STATES.NOTLOADED;

    internal static void SetState(string adUnitId, INTERSTITIAL_STATES state)
    {
        if (adUnitId == AdManager.MP_VIDEO)
            VIDEO_AD_STATE = state;
        else
            INTERSTITIAL_AD_STATE = state;
    }
}

public static class MoPubAndroid
{
    public static void requestInterstitialAd(string adUnitId, string keywords)
    {
        Debug.Log("MoPub request " + adUnitId);
        MoPubManager.SetState(adUnitId, MoPubManager.INTERSTITIAL_STATES.DONELOADING);
    }

    public static void showInterstitialAd(string adUnitId)
    {
        Debug.Log("MoPub show " + adUnitId);
        MoPubManager.SetState(adUnitId, MoPubManager.INTERSTITIAL_STATES.NOTLOADED);
    }
}

namespace MoPubInternal.ThirdParty.MiniJSON
{
}
