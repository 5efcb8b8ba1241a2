namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a component that will handle purchase notifications for
    /// products managed by the Google Mobile Ad SDK.
    ///
    /// Only one IDefaultInAppPurchaseProcessor may be registered in the Google
    /// Mobile Ads SDK. A IDefaultInAppPurchaseProcessor should not be used to
    /// process non-consumable products. If native-buy ads are received for
    /// non-consumable products the callback <c>ProcessCompletedInAppPurchase</c>
    /// could get called multiple times.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the android public key for the Google Play app to facilitate
        /// in-app purchases using the Unity IAP or the Unity Purchasing package.
        /// </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Recieves a callback when a purchase has successfully completed.
        /// Called when a purchase has completed.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Recieves a callback before a purchase attempt.
        /// Called when an ad requests a billing operation. Override this
        /// callback if you want to dynamically decide which products can be
        /// bought.
        /// </summary>
        /// <returns><c>true</c>, to continue with the purchase, <c>false</c> to
        /// abort the purchase..</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);
    }
}
