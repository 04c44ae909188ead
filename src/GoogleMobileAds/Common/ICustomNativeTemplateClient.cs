namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // An interface for custom native ads clients.
    internal interface ICustomNativeTemplateClient
    {
        // Gets the template id.
        string GetTemplateId();

        // Gets an image asset.
        byte[] GetImageByteArray(string key);

        // Gets the list of available asset names.
        List<string> GetAvailableAssetNames();

        // Gets a text asset.
        string GetText(string key);

        // Indicates that the ad was clicked by the user.
        void PerformClick(string assetName);

        // Indicates that the impression of the ad has been recorded.
        void RecordImpression();
    }
}
