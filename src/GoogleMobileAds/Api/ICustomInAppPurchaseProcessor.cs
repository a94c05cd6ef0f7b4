namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Processes in-app purchases (IAP).
    /// For usage, see the Mobile Ads SDK Developer Guide.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processing callback for <see cref="ICustomInAppPurchase"/> objects.
        /// Implemented by the publisher to handle IAP processing in their system.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
