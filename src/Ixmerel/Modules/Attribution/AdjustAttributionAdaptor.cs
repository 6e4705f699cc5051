using Ixmerel.Common;
using Ixmerel.Common.Classes.AttributionManagemet;
using com.adjust.sdk;
using UnityEngine;

namespace Ixmerel.Modules.Attribution
{
    [CreateAssetMenu(menuName = "Ixmerel/Attribution/AdjustAttributionAdaptor")]
    public class AdjustAttributionAdaptor : AttributionAdaptor
    {
        [SerializeField] private string appToken;
        [SerializeField] private AdjustEnvironment environment;

        public override void Initialize()
        {
            Adjust.start(new AdjustConfig(appToken, environment));

            // The ad provider ties its events to this device through the Adjust id.
            IxmerelGameManager.Instance.AdManager.SetAdjustUserId(Adjust.getAdid());

            base.Initialize();
            Debug.Log("[TRACK] Adjust Attribution Adaptor Initialized");
        }
    }
}
