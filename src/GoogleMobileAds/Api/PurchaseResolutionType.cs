namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An in-app purchase developer resolution.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The in-app purchase failed.
        /// </summary>
        Failure,

        /// <summary>
        /// The in-app purchase was successful.
        /// </summary>
        Success,

        /// <summary>
        /// The in-app purchase was canceled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// An invalid product was attempted to be purchased.
        /// </summary>
        InvalidProduct
    }
}
