namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents the client interface for a custom Native Ad.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets template ID.
        /// </summary>
        /// <returns>The template ID.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets an image asset given its key as a byte array.
        /// </summary>
        /// <param name="key">Key.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets a list of keys for image and string assets.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets a string asset given its key.
        /// </summary>
        /// <param name="key">Key.</param>
        string GetText(string key);

        /// <summary>
        /// Programmatically simulates a click action.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records a native impression.
        /// </summary>
        void RecordImpression();
    }
}
