namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Demographic gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the default for an unset field of this type.
        /// </summary>
        Unknown = 0,
        /// This value is explicitly male.
        Male = 1,
        /// This value is explicitly female.
        Female = 2
    }
}
