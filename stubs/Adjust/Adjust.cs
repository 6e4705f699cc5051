// Stand-in for the Adjust SDK: start makes the device's id, and events are printed through
// Debug.Log.
using System;
using UnityEngine;

namespace com.adjust.sdk
{
    public class AdjustConfig
    {
        internal readonly string appToken;
        internal readonly AdjustEnvironment environment;

        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
            this.appToken = appToken;
            this.environment = environment;
        }
    }

    public class AdjustEvent
    {
        internal readonly string eventToken;

        public AdjustEvent(string eventToken) { this.eventToken = eventToken; }
    }

    public static class Adjust
    {
        private static string adid;

        public static void start(AdjustConfig adjustConfig)
        {
            // Set at once on each start; the real SDK gets the adid later from its server.
            adid = Guid.NewGuid().ToString("N");
            Debug.Log("[Adjust] start " + adjustConfig.appToken + " " + adjustConfig.environment);
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Debug.Log("[Adjust] event " + adjustEvent.eventToken);
        }

        public static string getAdid() { return adid; }
    }
}
