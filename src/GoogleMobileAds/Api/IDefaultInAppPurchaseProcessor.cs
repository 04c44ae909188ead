namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implement this interface to receive and validate in-app purchase callbacks
    /// using Google Play's BILLING API.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase, has been completed.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Returns true if a purchase is valid and can proceed with getting the
        /// purchase. When this function returns false, the purchase will be invalidated.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
