// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): the client and its server. The
// server is the table Published, empty unless filled; a fetch copies it, and activation makes the
// fetched values win over the defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        internal object value;

        public long LongValue => Convert.ToInt64(value, CultureInfo.InvariantCulture);
        public string StringValue => Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public static class FirebaseRemoteConfig
    {
        public static readonly Dictionary<string, object> Published = new Dictionary<string, object>();

        private static Dictionary<string, object> defaults = new Dictionary<string, object>();
        private static Dictionary<string, object> fetched = new Dictionary<string, object>();
        private static Dictionary<string, object> activated = new Dictionary<string, object>();

        public static IEnumerable<string> Keys => defaults.Keys.Union(activated.Keys).ToArray();

        public static void SetDefaults(IDictionary<string, object> defaults)
        {
            FirebaseRemoteConfig.defaults = new Dictionary<string, object>(defaults);
        }

        public static ConfigValue GetValue(string key) =>
            new ConfigValue { value = activated.TryGetValue(key, out var value) || defaults.TryGetValue(key, out value) ? value : null };

        /// <summary>
        /// cacheExpiration is ignored in this stub, and each call copies Published at once, whereas
        /// Firebase keeps its cached values and skips the server until they are older than that
        /// span.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            fetched = new Dictionary<string, object>(Published);
            return Task.CompletedTask;
        }

        public static bool ActivateFetched()
        {
            activated = fetched;
            return true;
        }
    }
}
