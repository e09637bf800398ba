namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents ad positioning in the Canvas.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit numbers keep each position's value fixed even if members are reordered.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}
