using AMR;
using UnityEngine;
//Listener object that needs to extend AndroidJavaProxy class and
//needs to implement UnityGDPRListener interface for Android as given below. 

namespace AMRPlugin.Android
{
    /// <summary>
    /// Proxy for a Java interface named by string. Java calls its methods by name, so renaming them
    /// breaks delivery.
    /// </summary>
    public class AMRGDPRListener : AndroidJavaProxy
    {
        AMRGDPRDelegate gdprDelegateObject;

        public AMRGDPRListener() : base("com.amr.unity.ads.UnityGDPRListener") { }

        public void setDelegateObject(AMRGDPRDelegate delegateObject)
        {
            gdprDelegateObject = delegateObject;
        }

        /// <summary>
        /// Calls that arrive before a delegate is set are dropped.
        /// </summary>
        void isGDPRApplicable(bool isGDPRApplicable)
        {
            if (gdprDelegateObject != null)
            {
                gdprDelegateObject.isGDPRApplicable(isGDPRApplicable);
            }
        }
    }
}
