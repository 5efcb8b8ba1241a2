namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a type of Native Ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so default(NativeAdType) is CustomTemplate.
        /// </summary>
        CustomTemplate = 0
    }
}
