using AMR;
using AMR.Enums;
using UnityEngine;
//Listener object that needs to extend AndroidJavaProxy class and 
//needs to implement UnityTrackPurchaseListener interface for Android as given below. 

namespace AMRPlugin.Android
{
    /// <summary>
    /// Proxy for the Java purchase tracking listener. The method name must match the Java
    /// interface.
    /// </summary>
    public class AMRTrackPurchaseListener : AndroidJavaProxy
    {
        AMRTrackPurchaseDelegate tpDelegateObject;

        public AMRTrackPurchaseListener() : base("com.amr.unity.ads.UnityTrackPurchaseListener") { }

        public void setDelegateObject(AMRTrackPurchaseDelegate delegateObject)
        {
            tpDelegateObject = delegateObject;
        }

        void onResult(string transactionId, int responseCode)
        {
            if (tpDelegateObject != null)
            {
                // The cast has no range check, so a response code outside the enum passes through
                // as an unnamed value.
                tpDelegateObject.onResult(transactionId, (AMRSDKTrackPurchaseResult) responseCode);
            }
        }
    }
}
