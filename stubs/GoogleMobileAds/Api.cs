// Stand-in for the Google Mobile Ads types that src/GoogleMobileAds/Common/IAdLoaderClient.cs names:
// empty, since no ads are loaded here.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }
}
