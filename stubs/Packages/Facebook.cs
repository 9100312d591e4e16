// Stand-in for the Facebook SDK (Facebook.Unity) and its server: it keeps the app events it is
// sent, in order.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static readonly List<(string logEvent, float? valueToSum, Dictionary<string, object> parameters)> SentEvents =
            new List<(string, float?, Dictionary<string, object>)>();

        public static bool IsInitialized { get; set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            SentEvents.Add((logEvent, valueToSum, parameters));
        }
    }
}
