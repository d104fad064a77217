using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-side contract for native express ads. It follows the banner lifecycle: create the
    /// view, load, show or hide, then destroy. Load results arrive only through the events, not
    /// from LoadAd.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// Every event uses the standard EventHandler signature, so subscribers receive the client
        /// as the sender.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a native express ad view. These are for displaying native express banner ads.
        /// Any time the native express ad view should be recreated you have to call this method.
        /// </summary>
        /// <param name="adUnitId"> The ad unit id to load ads for.</param>
        /// <param name="adSize"> The ad size.</param>
        /// <param name="position"> The position at which to place the native express ad.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads a native express ad that can be rendered by calling
        /// ShowNativeExpressAdView. Any time the nativeExpressAdView should be reloaded
        /// you have to call this method.
        /// </summary>
        /// <param name="request"> The request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the native express ad view.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the native express ad view.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroys the native express ad view.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
