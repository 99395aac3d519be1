using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is a wrapper around the IAdLoader interface defined in
    /// IAdLoader.h, it provides C# methods that are used in loading native ads and the
    /// events a native ad can receive.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Requests a banner AdLoader.
        /// </summary>
        /// <param name="request">The ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Raised when a custom template native ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Raised when the ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    }

    /// <summary>
    /// This interface is a wrapper around the ICustomNativeTemplate interface defined in
    /// ICustomNativeTemplate.h, it provides C# methods that are used with custom template native ads.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template ID for a CustomNativeTemplateAd.
        /// </summary>
        /// <returns>The ID of the template which defines the ad's format.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image byte array from a CustomNativeTemplateAd.
        /// </summary>
        /// <returns>The image byte array.</returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the string with the provided key from a CustomNativeTemplateAd.
        /// </summary>
        /// <returns>The string with the provided key.</returns>
        string GetText(string key);

        /// <summary>
        /// Simulate a click on the asset with the provided key in a CustomNativeTemplateAd.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Record an impression in a CustomNativeTemplateAd.
        /// </summary>
        void RecordImpression();

        /// <summary>
        /// Gets the list of available asset names.
        /// </summary>
        System.Collections.Generic.List<string> GetAvailableAssetNames();
    }
}
