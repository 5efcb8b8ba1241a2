namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a purchase that was successfully completed.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier for this purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Finish the specified purchase. Once finished the purchase is
        /// complete.
        /// </summary>
        void FinishPurchase();
    }
}
