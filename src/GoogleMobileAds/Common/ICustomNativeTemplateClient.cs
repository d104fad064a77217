using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Gives access to a loaded custom template ad's assets by key, along with reporting clicks and
    /// impressions. GetAvailableAssetNames lists the keys; images come back as raw bytes that the
    /// caller must decode.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template ID of the ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets image for the given key.
        /// </summary>
        /// <param name="key">image asset key</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Get the available asset names.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets text for the given key.
        /// </summary>
        /// <param name="key">image asset key</param>
        string GetText(string key);

        /// <summary>
        /// Performs the click action for the specified asset.
        /// </summary>
        /// <param name="assetName"> The name of the asset containing the ad's click trigger.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records a programmatic impression for the ad.
        /// </summary>
        void RecordImpression();
    }
}
