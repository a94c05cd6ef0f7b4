namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Processes in-app purchases (IAP).
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the Android public key.  For security purposes, apps that include
        /// in-app billing must verify the signatures on the purchase response
        /// using an external source. We recommend that you obfuscate the public
        /// key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Processing callback for complete validation and recording attempt of IAP
        /// process.
        /// Recommended: Verify the signature parameter on the receipt using a
        /// trusted external source before recording the purchase.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// An optional listener that filters the productId (SKU) from the
        /// <see cref="IDefaultInAppPurchaseProcessor"/> IAP process.
        /// If not set, all SKUs will be processed.
        /// Return true to continue processing.
        /// Recommended: Verify that the <see cref="IInAppPurchaseResult.ProductId"/>
        /// in the <see cref="IInAppPurchaseResult"/> between
        /// <see cref="IDefaultInAppPurchaseProcessor.ProcessCompletedInAppPurchase"/> and
        /// <see cref="IDefaultInAppPurchaseProcessor.IsValidPurchase"/>
        /// match!
        /// </summary>
        /// <param name="sku">SKU/ProductID to evaluate.</param>
        bool IsValidPurchase(string sku);
    }
}
