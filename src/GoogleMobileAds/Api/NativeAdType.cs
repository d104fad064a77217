namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type enum.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The ad received contains native ad assets rendered inside a template.
        /// </summary>
        CustomTemplate,
    }
}
