/*
 * Internal enum that tells native ads apart from native banner ads.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal enum NativeAdType
    {
        NativeAd,
        NativeBannerAd
    };
}
