/*
 * Callback delegates for rewarded video ad events: public forms pass only an error string or
 * nothing, while internal forms add an integer uniqueId first.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
    public delegate void FBRewardedVideoAdBridgeCallback();
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
}
