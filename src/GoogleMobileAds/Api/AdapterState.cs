namespace GoogleMobileAds.Api
{
    /// <summary>
    /// NotReady is 0, so an unset field of this type reads NotReady.
    /// </summary>
    public enum AdapterState
    {
        NotReady, // Indicates that the adapter is not ready. This may mean
        // that it is still initializing, or failed to initialize.
        Ready // Indicates that the adapter is ready to service ad requests.
    }
}
