using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides methods and events for interstitial ads.
    internal interface IInterstitialClient
    {
        #region INTERSTITIAL

        //Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user returns from the app after an ad click.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an interstitial ad with the given ad unit ID.
        void CreateInterstitialAd(string adUnitId);

        // Loads the interstitial ad.
        void LoadAd(AdRequest request);

        // Whether the interstitial ad is loaded and ready to be displayed.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();

        #endregion
    }
}
