namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // An interface for native express clients.
    internal interface INativeExpressAdClient
    {
        // This is called when an ad is loaded in the native express ad view.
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

        // Creates a native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the native express ad view.
        void ShowNativeExpressAdView();

        // Hides the native express ad view.
        void HideNativeExpressAdView();

        // Destroy the native express ad view.
        void DestroyNativeExpressAdView();
    }
}
