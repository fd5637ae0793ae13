namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents gender values you can assign to an ad request.
    /// Use these in AdRequest.Gender property.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the enum's default value, 0.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
