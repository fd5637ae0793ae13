namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The screen locations used by banner ads.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Used by the preset overloads of the create methods. The x,y overloads bypass it.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}
