namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // An interface for banner clients.
    internal interface IBannerClient
    {
        // This is called when an ad is loaded in the banner view.
        event EventHandler<EventArgs> OnAdLoaded;

        // This is called when an ad request failed. The failure reason is
        // provided as an AdFailedToLoadEventArgs object.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This is called when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // This is called when an ad is removing the overlay that covers the screen.
        event EventHandler<EventArgs> OnAdClosed;

        // This is called when the ad will result in the user leaving the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner.
        void ShowBannerView();

        // Hides the banner.
        void HideBannerView();

        // Destroy the banner.
        void DestroyBannerView();
    }
}
