using UnityEngine;

namespace Ixmerel.Modules.Analytics
{
    /// <summary>
    /// Carried by the Facebook adaptor's prefab, which the adaptor instantiates on Initialize.
    /// </summary>
    public class FacebookAnalytics : MonoBehaviour
    {
    }
}
