namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // An interface for ad loader clients.
    internal interface IAdLoaderClient
    {
        // This is fired when an ad fails to load. The failure reason is
        // provided as an AdFailedToLoadEventArgs object.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This is fired when a custom native ad loads.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads a custom native ad.
        void LoadAd(AdRequest request);
    }
}
