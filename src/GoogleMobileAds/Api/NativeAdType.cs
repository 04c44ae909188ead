namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Types of native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A custom template ad.
        /// </summary>
        CustomTemplate
    }
}
