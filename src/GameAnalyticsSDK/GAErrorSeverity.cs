/*
 * Error severity levels from Debug to Critical, with Undefined as zero.
 */
namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
        Undefined = 0,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
