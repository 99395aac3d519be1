/*
 * Callback delegates for ad view events: public ones take an optional error string, and internal
 * ones also carry a uniqueId.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBAdViewBridgeErrorCallback(string error);
    public delegate void FBAdViewBridgeCallback();
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
}
