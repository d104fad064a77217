namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the customized in-app purchase properties.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The product Id.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Sends back the processing resolution to the ad back-end.
        /// </summary>
        /// <param name="resolution">The resolution of processing the purchasing.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
