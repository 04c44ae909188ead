namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID of the purchased item.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Indicate to Google Mobile Ads SDK that the purchased item should be finished.
        /// For consumable items this means the item has been consumed.
        /// </summary>
        void FinishPurchase();
    }
}
