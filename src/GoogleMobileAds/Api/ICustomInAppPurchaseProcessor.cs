namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implement this interface to receive in-app purchase callbacks from external
    /// sources.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes an in-app purchase.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
