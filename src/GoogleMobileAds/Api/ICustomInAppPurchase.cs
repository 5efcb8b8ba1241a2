namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in app purchase that occurred from an ad.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID for the in app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the result of the resolution for the purchase.
        /// This should be called after your app has finished performing
        /// its action for the requested purchase.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Represents a component that will handle purchase notifications for
    /// products not managed by the Google Mobile Ad SDK.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Recieves a callback that attempts to process a purchase.
        /// </summary>
        /// <param name="purchase">The purchase to be processed.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
