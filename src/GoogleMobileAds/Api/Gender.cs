namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of a user. This can be useful for ad targeting
    /// purposes.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Equivalent to not setting the gender on an AdRequest.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Represents male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Represents female gender.
        /// </summary>
        Female = 2,
    }
}
