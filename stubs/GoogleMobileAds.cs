// Stand-in for the Google Mobile Ads (AdMob) SDK, an ad service: the banner says what it did, and
// shows nothing.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;

        /// <summary>
        /// Size and position are ignored and nothing is shown, unlike the real SDK, which places
        /// such a banner there.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) { Debug.Log("AdMob banner " + adUnitId + " loaded"); }
        public void Show() { Debug.Log("AdMob banner " + adUnitId + " shown"); }
        public void Hide() { Debug.Log("AdMob banner " + adUnitId + " hidden"); }
        public void Destroy() { Debug.Log("AdMob banner " + adUnitId + " destroyed"); }
    }

    public class InterstitialAd
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }
}
