using Ixmerel.Common;
using UnityEngine;
using Zenject;

namespace Ixmerel.Modules.Analytics
{
    [CreateAssetMenu(fileName = "AnalyticsSettingsInstaller", menuName = "Installers/AnalyticsSettingsInstaller")]
    public class AnalyticsSettingsInstaller : ScriptableObjectInstaller<AnalyticsSettingsInstaller>
    {
        #region Variables

        private static bool installed;

        [SerializeField] private AnalyticsSettings analyticsSettings;
        [SerializeField] private ContextSelector.FactoryKeyEnum factoryKey;

        #endregion
        
        #region Installer Implementation

        /// <summary>
        /// The static flag survives across scene contexts, so only the first matching installer
        /// binds for the session.
        /// </summary>
        public override void InstallBindings()
        {
            //due to a known unity bug, these installer's bindings are installed multiple times if there are more than one scene context present in the hierarchy. 
            //we do not want to initialize the module more than once, so we added this bool check for safety.
            if (installed)
                return;

            // A key of Any, or no ContextSelector present, always binds. Otherwise only the
            // matching key binds, and a non-matching installer leaves the flag unset.
            if (factoryKey == ContextSelector.FactoryKeyEnum.Any ||
                ContextSelector.Instance == null || ContextSelector.Instance.FactoryKey == factoryKey)
            {
                //we do not want to initialize the module more than once, so we added this bool check for safety.
                installed = true;
        
                // The serialized instance is bound as a single, so the manager and everything else
                // share one settings object.
                Container.BindInterfacesAndSelfTo<AnalyticsSettings>().FromInstance(analyticsSettings).AsSingle();
            }
        }

        #endregion
    }
}
