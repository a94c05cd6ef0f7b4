namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes a result from buying a product.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finishes the purchase of the product.  Do this after processing and handling the
        /// resulting push notification from <see cref="IDefaultInAppPurchaseProcessor"/>.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the ProductId (aka SKU) for which the result is for
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }
    }
}
