/*
 * Holds the ad configuration as private serialized fields, so Unity stores the values with the
 * asset that contains them and code can only read them through the getters.
 */
using UnityEngine;
using System;
using Zenject;
using Ixmerel.Common.Interfaces;

namespace Ixmerel.Modules.AdManagement
{
    [Serializable]
    public class AdSettings : IAdSettings
    {
        /// <summary>
        /// AdManager compares this key with AdMostProvider.providerKey, but an empty or unknown key
        /// still yields an AdMostProvider there.
        /// </summary>
        [SerializeField]
        private string providerFactoryKey;
        [SerializeField]
        private string appID;
        [SerializeField]
        private string interstitialAdID;
        [SerializeField]
        private string rewardedAdID;
        [SerializeField]
        private string bannerAdID;
        [SerializeField]
        private string testDeviceID;

        public string GetProviderFactoryKey ()
        {
            return providerFactoryKey;
        }

        public string GetAppID ()
        {
            return appID;
        }

        public string GetInterstitialAdID ()
        {
            return interstitialAdID;
        }

        public string GetRewardedAdID ()
        {
            return rewardedAdID;
        }

        public string GetBannerAdID ()
        {
            return bannerAdID;
        }

        public string GetTestDeviceID ()
        {
            return testDeviceID;
        }
    }

}
