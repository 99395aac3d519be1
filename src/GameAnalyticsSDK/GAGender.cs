/*
 * Gender values for analytics, with Undefined as the zero default.
 */
namespace GameAnalyticsSDK
{
    public enum GAGender
    {
        Undefined = 0,
        male,
        female
    }
}
