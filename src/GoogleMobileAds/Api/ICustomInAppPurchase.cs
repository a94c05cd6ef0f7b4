namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase for custom native templates. Used with
    /// <see cref="ICustomInAppPurchaseProcessor"/>.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID.
        /// </summary>
        string ProductId
        {
            // Read-only for callers, so a processor can inspect the product ID but cannot change
            // which product this purchase records a resolution for.
            get;
        }

        /// <summary>
        /// This method must be called by <see cref="ICustomInAppPurchaseProcessor"/> to record
        /// the resolution of the <see cref="ICustomInAppPurchase"/>. This method must be called
        /// exactly once for each <see cref="ICustomInAppPurchase"/> that
        /// <see cref="ICustomInAppPurchaseProcessor.ProcessInAppPurchase"/> receives.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
