// Stand-in for the Firebase SDK: the dependency check and the analytics calls, which are
// printed through Debug.Log.
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available
    }

    public class FirebaseApp
    {
        private static FirebaseApp defaultInstance;

        public static FirebaseApp DefaultInstance => defaultInstance ?? (defaultInstance = new FirebaseApp());

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            // Always Available and already complete; the real check can report other statuses and
            // finish later.
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string text;

        public Parameter(string parameterName, long parameterValue) { text = parameterName + "=" + parameterValue; }

        public Parameter(string parameterName, string parameterValue) { text = parameterName + "=" + parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventLevelStart = "level_start";
        public const string EventLevelUp = "level_up";
        public const string EventLevelEnd = "level_end";
        public const string EventEarnVirtualCurrency = "earn_virtual_currency";
        public const string ParameterLevel = "level";
        public const string ParameterScore = "score";
        public const string ParameterVirtualCurrencyName = "virtual_currency_name";
        public const string ParameterQuantity = "quantity";
        public const string ParameterSource = "source";

        public static void LogEvent(string name)
        {
            Debug.Log("[Firebase] " + name);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Debug.Log("[Firebase] " + name + " " + string.Join(" ", parameters.Select(p => p.text)));
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }
    }
}
