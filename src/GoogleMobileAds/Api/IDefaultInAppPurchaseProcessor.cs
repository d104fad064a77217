namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The interface to be implemented by an object with the default in-app processing logic.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the completed in-app purchase.
        /// </summary>
        /// <param name="result">The result of the completed in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the specified sku is a valid purchase.
        /// </summary>
        /// <returns><c>true</c> if the specified sku is a valid purchase; otherwise, <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key of the app.
        /// </summary>
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }
}
