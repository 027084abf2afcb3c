namespace GoogleMobileAds.Api
{
    /// <summary> Gender targeting options. </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member and so the default value, 0.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
