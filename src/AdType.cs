/// <summary>
/// Two enums: ad network choices with EMPTY as zero, and banner size options.
/// </summary>
public enum AdNetwork
{
    EMPTY,
    ADMOBINTERSTITIAL,
    SABLOINTERSTITIAL,
    ADMOBREWARDEDVIDEO,
    UnityVideo,
    UnityRewardedVideo,
    FBInterstitial,
    FBRewardedVideo
}

public enum BannerSize
{
    Banner,
    MediumRectangle,
    IABBanner,
    Leaderboard,
    SmartBanner
}
