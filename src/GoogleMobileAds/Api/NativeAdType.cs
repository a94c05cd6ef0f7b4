namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types. Additional native ad types will be added to the SDK in the future.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad that does not come preformatted, so you have to build it into your app.
        /// </summary>
        CustomTemplate
    }
}
