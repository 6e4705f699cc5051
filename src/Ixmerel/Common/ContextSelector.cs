using UnityEngine;

namespace Ixmerel.Common
{
    /// <summary>
    /// Picks which settings installers bind in this scene; an installer binds only when its key
    /// matches FactoryKey.
    /// </summary>
    public class ContextSelector : MonoBehaviour
    {
        public enum FactoryKeyEnum
        {
            NONE,
            Any
        }

        public static ContextSelector Instance;

        public FactoryKeyEnum FactoryKey;

        private void Awake()
        {
            Instance = this;
        }
    }
}
