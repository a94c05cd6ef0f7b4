namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines whether the purchase challenge resulted
    /// in a success, failure, cancel, or invalid product.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase resolution was a failure
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase resolution was a success
        /// </summary>
        Success,

        /// <summary>
        /// The purchase resolution was a cancellation
        /// </summary>
        Cancelled,

        /// <summary>
        /// The purchase resolution was invalid (unexpected product SKU)
        /// </summary>
        InvalidProduct
    }
}
