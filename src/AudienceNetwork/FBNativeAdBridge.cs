/*
 * Callback delegates for native ad events: public ones take an optional error string, and internal
 * ones also carry a uniqueId.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    public delegate void FBNativeAdBridgeCallback();
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
}
