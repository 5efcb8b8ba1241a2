// Stand-in for the rest of the Google Mobile Ads plugin: each call is logged and no ad network is
// reached. An interstitial counts as loaded from LoadAd until Destroy; one that is shown stays on
// screen until the next frame, when it closes, unless it is destroyed first.
using System;
using System.Collections.Generic;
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

        public void Destroy() => Debug.Log("Ads BannerView.Destroy");
    }

    public class InterstitialAd
    {
        internal static readonly List<InterstitialAd> shown = new List<InterstitialAd>();
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) => Debug.Log("Ads InterstitialAd " + adUnitId);

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ads InterstitialAd.LoadAd");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            shown.Add(this);
            Debug.Log("Ads InterstitialAd.Show");
        }

        // The host calls this at each frame: the ads shown before it close.
        internal static void Close()
        {
            foreach (var ad in shown.ToArray())
            {
                shown.Remove(ad);
                Debug.Log("Ads InterstitialAd closed");
                ad.OnAdClosed?.Invoke(ad, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            loaded = false;
            shown.Remove(this);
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
