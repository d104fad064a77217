using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-side contract for loading ads. LoadAd returns nothing; its outcome arrives only
    /// through the events below.
    /// </summary>
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Requests an ad call.
        /// </summary>
        /// <param name="request"> The request.</param>
        void LoadAd(AdRequest request);
    }
}
