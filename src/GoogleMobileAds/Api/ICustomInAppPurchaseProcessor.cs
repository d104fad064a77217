namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The interface to be implemented by an object with a custom in-app processing logic.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the purchase. It is the caller's responsibility to record the resolution of
        /// processing the purchase.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
