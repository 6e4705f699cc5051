/*
 * Holds the attribution settings and initializes each configured attribution adaptor in array
 * order. It subscribes to nothing and does no per-frame work.
 */
using Ixmerel.Common.Classes.AttributionManagemet;
using Ixmerel.Common.Interfaces;
using Ixmerel.Modules.Analytics;
using UnityEngine;

namespace Ixmerel.Modules.Attribution
{
    public class AttributionManager : IAttributionManager
    {
        #region Variables

        private AttributionSettings settings;

        #endregion

        public void Initialize(IAttributionSettings settings)
        {
            Debug.Log("[TRACK] AttributionManager Initialize");

            // The explicit cast requires the concrete AttributionSettings type. GetSettings
            // returns null until this line runs.
            this.settings = (AttributionSettings)settings;

            foreach (var adaptor in this.settings.GetAttributionAdaptors())
                adaptor.Initialize();
        }

        public void OnModulesLoaded()
        {
        }

        public void Update(float deltaTime)
        {
        }

        public IAttributionSettings GetSettings()
        {
            return settings;
        }
    }
}
