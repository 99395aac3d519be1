namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum representing the different formats a native ad can be requested in.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Defines the native ad request as a custom template native ad.
        /// </summary>
        CustomTemplate
    }
}
