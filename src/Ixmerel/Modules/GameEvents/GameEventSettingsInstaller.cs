using Ixmerel.Common;
using UnityEngine;
using Zenject;

namespace Ixmerel.Modules.GameEvents
{
    [CreateAssetMenu(fileName = "GameEventSettingsInstaller", menuName = "Installers/GameEventSettingsInstaller")]
    public class GameEventSettingsInstaller : ScriptableObjectInstaller<GameEventSettingsInstaller>
    {
        #region Variables

        private static bool installed;

        [SerializeField] private GameEventSettings gameEventSettings;
        [SerializeField] private ContextSelector.FactoryKeyEnum factoryKey;

        #endregion

        #region Installer Implementation

        public override void InstallBindings()
        {
            if (installed)
                return;

            if (factoryKey == ContextSelector.FactoryKeyEnum.Any ||
                ContextSelector.Instance == null || ContextSelector.Instance.FactoryKey == factoryKey)
            {
                installed = true;

                Container.BindInterfacesAndSelfTo<GameEventSettings>().FromInstance(gameEventSettings).AsSingle();
            }
        }

        #endregion
    }
}
