// Stand-in for the GameAnalytics SDK (an analytics service): events are written to the log instead
// of being sent.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        static bool initialized;

        public static void Initialize()
        {
            initialized = true;
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Debug.Log("GameAnalytics " + (initialized ? "" : "(not initialised) ") + "progression event: " + progressionStatus + " " + progression01);
        }
    }
}
