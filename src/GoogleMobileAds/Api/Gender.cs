namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender ad target option. This attribute is
    /// a way app publishers can target ads to users based on gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// This is the first member, so it is the enum's default value, 0.
        /// </summary>
        Unknown,
        /// <summary>
        /// Gender target option to receive ads targeting for males.
        /// </summary>
        Male,

        /// <summary>
        ///  Gender target option to receive ads targeting for females.
        /// </summary>
        Female
    }
}
