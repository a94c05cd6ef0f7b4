namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Represents the client interface for loading any type of ad.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Occurs when loading a custom native ad has failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// A event that occurs when custom native ad is successfully loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Begins loading an ad.
        /// </summary>
        /// <param name="request">Ad request parameters.</param>
        void LoadAd(AdRequest request);
    }
}
