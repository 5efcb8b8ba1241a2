namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The resolution for an InAppPurchase, returned when a request to process
    /// a purchase finishes.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase failed. When recording a failure, you may want to log
        /// information about why the purchase failed.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// The purchase succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The purchase was aborted because the user changed their mind or
        /// backed out of the purchase.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// The purchase failed because the referenced product in the purchase was invalid.
        /// When recording a failure, you may want to log
        /// information about the invalid product.
        /// </summary>
        InvalidProduct = 3
    }
}
