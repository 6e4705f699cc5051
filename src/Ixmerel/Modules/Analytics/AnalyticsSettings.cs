/*
 * Serializable holder for inspector-assigned analytics adaptors. AnalyticsManager iterates the
 * returned array for every event.
 */
using Ixmerel.Common.Classes.AnalyticsManagemet;
using Ixmerel.Common.Interfaces;
using UnityEngine;

namespace Ixmerel.Modules.Analytics
{
    [System.Serializable]
    public class AnalyticsSettings : IAnalyticsSettings
    {
        [SerializeField] private AnalyticsAdaptor[] analyticsAdaptors;

        public AnalyticsAdaptor[] GetAnalyticsAdaptors()
        {
            return analyticsAdaptors;
        }
    }
}
