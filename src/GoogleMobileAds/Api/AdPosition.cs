namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of an ad. For ads within an app the position is relative to
    /// the app's view. When an ad is used as an interstitial, the position is relative to
    /// the device's screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The positioning option for placing the ad at the top of the screen.
        /// </summary>
        Top,


        /// <summary>
        /// The positioning option for placing the ad at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// The positioning option for placing the ad at the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The positioning option for placing the ad at the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// The positioning option for placing the ad at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The positioning option for placing the ad at the bottom right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// The positioning option for placing the ad at the center of the screen.
        /// </summary>
        Center,
    }
}
