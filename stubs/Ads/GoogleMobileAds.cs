// Stand-in for the rest of the Google Mobile Ads plugin: each call is logged and no ad network is
// reached. An interstitial counts as loaded from LoadAd until Destroy.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => Debug.Log("Ads BannerView " + adUnitId + " " + position);

        public void LoadAd(AdRequest request) => Debug.Log("Ads BannerView.LoadAd");

        public void Show() => Debug.Log("Ads BannerView.Show");

        public void Hide() => Debug.Log("Ads BannerView.Hide");
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) => Debug.Log("Ads InterstitialAd " + adUnitId);

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ads InterstitialAd.LoadAd");
        }

        public bool IsLoaded() => loaded;

        public void Show() => Debug.Log("Ads InterstitialAd.Show");

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Ads InterstitialAd.Destroy");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
