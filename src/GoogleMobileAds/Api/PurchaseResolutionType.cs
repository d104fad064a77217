namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Use this enum to indicate the resolution state of the processing in-app purchase by the client.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The resolution state of the processing in-app purchase: Failure.
        /// </summary>
        Failure,

        /// <summary>
        /// The resolution state of the processing in-app purchase: Success.
        /// </summary>
        Success,

        /// <summary>
        /// The resolution state of the processing in-app purchase: Cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The resolution state of the processing in-app purchase: Invalid product.
        /// </summary>
        InvalidProduct,
    }
}
