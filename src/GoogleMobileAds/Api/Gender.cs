namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so a default Gender value means Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
