// Stand-in for the Facebook SDK: initialization and app events, printed through Debug.Log.
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
        {
            IsInitialized = true;
            Debug.Log("[Facebook] init");
            // Calls back synchronously, unlike the real, asynchronous Init.
            onInitComplete?.Invoke();
        }

        public static void ActivateApp()
        {
            Debug.Log("[Facebook] activate app");
        }

        public static void LogAppEvent(string logEvent)
        {
            Debug.Log("[Facebook] event " + logEvent);
        }
    }
}
