// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK) and its server: it keeps what it is sent,
// in order.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }

    public static class GameAnalytics
    {
        public static readonly List<string> SentEvents = new List<string>();

        public static bool Initialized { get; private set; }
        public static string CustomDimension01 { get; private set; }

        public static void Initialize()
        {
            Initialized = true;
        }

        public static void SetCustomDimension01(string customDimension)
        {
            CustomDimension01 = customDimension;
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            SentEvents.Add(progressionStatus + ":" + progression01);
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score)
        {
            SentEvents.Add(progressionStatus + ":" + progression01 + ":" + score);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            SentEvents.Add("Design:" + eventName + ":" + eventValue);
        }
    }
}
