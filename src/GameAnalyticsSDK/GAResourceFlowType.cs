/*
 * Resource flow directions Source and Sink, with Undefined as zero.
 */
namespace GameAnalyticsSDK
{
    public enum GAResourceFlowType
    {
        Undefined = 0,
        Source,
        Sink
    }
}
