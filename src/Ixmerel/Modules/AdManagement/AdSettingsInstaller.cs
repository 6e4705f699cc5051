/*
 * Binds the AdSettings instance serialized on this asset into the Zenject container as a single
 * instance, for itself and its interfaces, at most once per run through the static flag.
 */
using Ixmerel.Common;
using UnityEngine;
using Zenject;

namespace Ixmerel.Modules.AdManagement
{
    [CreateAssetMenu (fileName = "AdSettingsInstaller", menuName = "Installers/AdSettingsInstaller")]
    public class AdSettingsInstaller : ScriptableObjectInstaller<AdSettingsInstaller>
    {
        static bool installed;

        [SerializeField]
        private AdSettings adSettings = null;
        [SerializeField]
        private ContextSelector.FactoryKeyEnum factoryKey;

        public override void InstallBindings ()
        {
            if (installed) return;

            // A context mismatch skips binding without setting the flag, so another installer can
            // still bind.
            if (factoryKey != ContextSelector.FactoryKeyEnum.NONE && ContextSelector.Instance != null && ContextSelector.Instance.FactoryKey != factoryKey) return;

            installed = true;

            Container.BindInterfacesAndSelfTo<AdSettings> ().FromInstance (adSettings).AsSingle ();
        }
    }
}
