/*
 * Internal contract for ad settings: test devices, URL prefix, child-directed flag and reading a
 * bidder token.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal interface IAdSettingsBridge
    {
        void AddTestDevice(string deviceID);
        void SetUrlPrefix(string urlPrefix);
        void SetIsChildDirected(bool childDirected);
        string GetBidderToken();
    }

}
