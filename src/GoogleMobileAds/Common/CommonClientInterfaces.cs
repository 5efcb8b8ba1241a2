using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-side banner contract. CreateBannerView must come first, because LoadAd, Show, Hide
    /// and Destroy all act on the view it creates.
    /// </summary>
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new ad.
        void LoadAd(AdRequest request);

        // Shows the AdView on the screen.
        void ShowBannerView();

        // Hides the AdView from the screen.
        void HideBannerView();

        // Destroys the BannerView object.
        void DestroyBannerView();
    }

    /// <summary>
    /// Read access to a loaded custom native template ad. Keys for GetText and GetImageByteArray
    /// come from GetAvailableAssetNames.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the ID of the native template specifying the ad's layout.
        string GetTemplateId();

        // Returns the image asset for a given key.
        byte[] GetImageByteArray(string key);

        // Returns the list of asset keys associated with this native custom template ad.
        List<string> GetAvailableAssetNames();

        // Returns the text asset for a given key.
        string GetText(string key);

        // Performs a click on the asset specified by parameter.
        void PerformClick(string assetName);

        // Records impression tracking.
        void RecordImpression();
    }

    /// <summary>
    /// Loads asynchronously. Results arrive only through its two events, never as a return value.
    /// </summary>
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads the ad asynchronously.
        void LoadAd(AdRequest request);
    }
}
