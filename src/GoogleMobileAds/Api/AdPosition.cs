namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a banner ad's position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values fix each position's integer, so reordering members won't change them.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}
