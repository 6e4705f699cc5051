using UnityEngine;

namespace Ixmerel.Common.Classes.AttributionManagemet
{
    public class AttributionAdaptor : ScriptableObject
    {
        public virtual void Initialize()
        {
        }
    }
}
