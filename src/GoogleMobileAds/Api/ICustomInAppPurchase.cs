namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines an in-app purchase custom handled by developers.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the in-app purchase by the developer.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
