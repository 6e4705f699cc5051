using Ixmerel.Common;
using Ixmerel.Common.Classes.AnalyticsManagemet;
using Facebook.Unity;
using UnityEngine;

namespace Ixmerel.Modules.Analytics
{
    [CreateAssetMenu(menuName = "Ixmerel/Analytics/FacebookAnalyticsAdaptor")]
    public class FacebookAnalyticsAdaptor : AnalyticsAdaptor
    {
        public override void Initialize()
        {
            // The prefab must carry a FacebookAnalytics component for the GetComponent call.
            var fb = Instantiate(AdaptorPrefab);

            var facebookInstance = fb.GetComponent<FacebookAnalytics>();
            fb.SetActive(true);

            // ActivateApp is only called once the SDK is initialized. The hello_ixmerel event is
            // logged only on the first-time Init path, not when FB was already initialized.
            if (FB.IsInitialized) FB.ActivateApp();
            else
                //Handle FB.Init
                FB.Init(
                    () => { FB.ActivateApp(); LogHelloIxmerelEvent();},null,null);
            
            

            // Runs before the FB.Init callback fires, so the base setup does not wait for Facebook
            // to be ready.
            base.Initialize();
            Debug.Log("[TRACK] Facebook Analytics Adaptor Initialized");
        }

        public void LogHelloIxmerelEvent()
        {
            FB.LogAppEvent("hello_ixmerel");
        }
    }
}
