using Ixmerel.Common;
using UnityEngine;
using Zenject;

namespace Ixmerel.Modules.Attribution
{
    [CreateAssetMenu(fileName = "AttributionSettingsInstaller", menuName = "Installers/AttributionSettingsInstaller")]
    public class AttributionSettingsInstaller : ScriptableObjectInstaller<AttributionSettingsInstaller>
    {
        #region Variables

        private static bool installed;

        [SerializeField] private AttributionSettings attributionSettings;
        [SerializeField] private ContextSelector.FactoryKeyEnum factoryKey;

        #endregion
        
        #region Installer Implementation

        /// <summary>
        /// The static flag survives across scene contexts for the whole play session, so only the
        /// first matching installer ever binds.
        /// </summary>
        public override void InstallBindings()
        {
            //due to a known unity bug, these installer's bindings are installed multiple times if there are more than one scene context present in the hierarchy. 
            //we do not want to initialize the module more than once, so we added this bool check for safety.
            if (installed)
                return;

            // A key of Any, or no ContextSelector in the scene, always binds. Otherwise only the
            // installer whose key matches the active selector binds, and non-matching ones leave
            // the flag unset.
            if (factoryKey == ContextSelector.FactoryKeyEnum.Any ||
                ContextSelector.Instance == null || ContextSelector.Instance.FactoryKey == factoryKey)
            {
                //we do not want to initialize the module more than once, so we added this bool check for safety.
                installed = true;
        
                // The serialized instance itself is bound as a single, so every consumer shares
                // this one object.
                Container.BindInterfacesAndSelfTo<AttributionSettings>().FromInstance(attributionSettings).AsSingle();
            }
        }

        #endregion
    }
}
