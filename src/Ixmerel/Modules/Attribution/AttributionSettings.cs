/*
 * Serializable holder for the inspector-assigned attribution adaptors. AttributionManager iterates
 * the returned array during Initialize.
 */
using Ixmerel.Common.Classes.AttributionManagemet;
using Ixmerel.Common.Interfaces;
using UnityEngine;

namespace Ixmerel.Modules.Attribution
{
    [System.Serializable]
    public class AttributionSettings : IAttributionSettings
    {
        [SerializeField] private AttributionAdaptor[] attributionAdaptors;

        public AttributionAdaptor[] GetAttributionAdaptors()
        {
            return attributionAdaptors;
        }
    }
}
