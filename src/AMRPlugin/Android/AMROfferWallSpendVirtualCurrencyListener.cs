using AMR;
using UnityEngine;
//Listener object that needs to extend AndroidJavaProxy class and
//needs to implement UnityVirtualCurrencyListener interface for Android as given below. 

namespace AMRPlugin.Android
{
    /// <summary>
    /// Proxy for the Java virtual currency listener interface. The method name and parameters must
    /// match the Java side.
    /// </summary>
    public class AMROfferWallSpendVirtualCurrencyListener : AndroidJavaProxy
    {
        AMRVirtualCurrencyDelegate vcDelegateObject;

        public AMROfferWallSpendVirtualCurrencyListener() : base("com.amr.unity.ads.UnityOfferWallVCListener") { }

        public void setDelegateObject(AMRVirtualCurrencyDelegate delegateObject)
        {
            vcDelegateObject = delegateObject;
        }

        /// <summary>
        /// Silently ignored when no delegate has been set through setDelegateObject.
        /// </summary>
        void didSpendVirtualCurrency(string network, string currency, double amount)
        {
            if (vcDelegateObject != null)
            {
                vcDelegateObject.didSpendVirtualCurrency(network, currency, amount);
            }
        }
    }
}
