using Ixmerel.Common.Interfaces;
using Ixmerel.Modules.AdManagement;
using Ixmerel.Modules.Analytics;
using Ixmerel.Modules.Attribution;
using Ixmerel.Modules.GameEvents;
using UnityEngine;
using Zenject;

namespace Ixmerel.Common
{
    /// <summary>
    /// Creates the modules once per run with the settings bound in the scene's context, and
    /// updates them every frame.
    /// </summary>
    public class IxmerelGameManager : GenericSingletonClass<IxmerelGameManager>
    {
        public IAdManager AdManager { get; private set; }
        public IAnalyticsManager AnalyticsManager { get; private set; }
        public IAttributionManager AttributionManager { get; private set; }
        public IGameEventManager GameEventManager { get; private set; }

        public override void Awake()
        {
            base.Awake();
            if (Instance != this)
                return;

            var container = FindObjectOfType<SceneContext>().Container;

            AdManager = new AdManager();
            AnalyticsManager = new AnalyticsManager();
            AttributionManager = new AttributionManager();
            GameEventManager = new GameEventManager();

            // Ads come first: the attribution adaptor hands the Adjust id to the ad provider.
            AdManager.Initialize(container.Resolve<IAdSettings>());
            AnalyticsManager.Initialize(container.Resolve<IAnalyticsSettings>());
            AttributionManager.Initialize(container.Resolve<IAttributionSettings>());
            GameEventManager.Initialize(container.Resolve<IGameEventSettings>());

            AdManager.OnModulesLoaded();
            AnalyticsManager.OnModulesLoaded();
            AttributionManager.OnModulesLoaded();
            GameEventManager.OnModulesLoaded();
        }

        private void Update()
        {
            AdManager.Update(Time.deltaTime);
            AnalyticsManager.Update(Time.deltaTime);
            AttributionManager.Update(Time.deltaTime);
            GameEventManager.Update(Time.deltaTime);
        }
    }
}
