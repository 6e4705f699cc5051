// Stand-in for the GameAnalytics SDK: each event is printed through Debug.Log.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize()
        {
            Debug.Log("[GameAnalytics] initialize");
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score)
        {
            Debug.Log("[GameAnalytics] progression " + progressionStatus + " " + progression01 + " score " + score);
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
        {
            Debug.Log("[GameAnalytics] progression " + progressionStatus + " " + progression01 + ":" + progression02 + ":" + progression03);
        }

        /// <summary>
        /// Accepts any currency and item type; the real SDK rejects ones not configured.
        /// </summary>
        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Debug.Log("[GameAnalytics] resource " + flowType + " " + amount + " " + currency + " " + itemType + ":" + itemId);
        }

        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("[GameAnalytics] design " + eventName);
        }
    }
}
