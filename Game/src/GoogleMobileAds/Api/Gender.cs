namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values 0 to 2 are fixed, so reordering them would change what is sent.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown Gender.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Male
        /// </summary>
        Male = 1,
        /// <summary>
        /// Female
        /// </summary>
        Female = 2
    }
}
