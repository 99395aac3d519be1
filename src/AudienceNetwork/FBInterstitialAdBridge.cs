/*
 * Callback delegates for interstitial ad events: public forms pass only an error string or
 * nothing, while internal forms add an integer uniqueId first.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
    public delegate void FBInterstitialAdBridgeCallback();
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
}
