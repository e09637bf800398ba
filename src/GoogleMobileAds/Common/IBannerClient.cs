using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides methods and events for receiving native events for banners.
    internal interface IBannerClient
    {
        #region Banner events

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

        #endregion

        #region Banner methods

        // Creates a new banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a new banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad with the given ad request to the banner.
        void LoadAd(AdRequest request);

        // Displays the banner.
        void ShowBannerView();

        // Hides the banner.
        void HideBannerView();

        // Destroys the banner.
        void DestroyBannerView();

        #endregion
    }
}
