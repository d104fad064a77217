namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Convenient container of the successful in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier of the completed in-app purchase.
        /// </summary>
        /// <value>The product identifier of the completed in-appb purchase.</value>
        string ProductId { get; }

        /// <summary>
        /// Calls when the processing of in-app purchase finishes.
        /// </summary>
        void FinishPurchase();
    }
}
