namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions for pinning banner and native express ads.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the ad at top center.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Positions the ad at bottom center.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Positions the ad at top left.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Positions the ad at top right.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Positions the ad at bottom left.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Positions the ad at bottom right.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Positions the ad at center.
        /// </summary>
        Center = 6
    }
}
