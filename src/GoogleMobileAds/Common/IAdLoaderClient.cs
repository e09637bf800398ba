using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides methods and events for receiving ad events for the ad loader used to set up Custom native template ads.
    internal interface IAdLoaderClient
    {
        #region AD LOADER

        // Called when a custom native template ad has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Loads an ad with the ad request.
        void LoadAd(AdRequest request);

        #endregion
    }
}
