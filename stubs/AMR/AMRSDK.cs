// Stand-in for the AMR ad SDK (not rebuilt): it keeps the config and handlers, loads an ad when
// its zone id is set, and shows it until the host closes it.
using AMR.Enums;
using UnityEngine;

namespace AMR
{
    public class AMRSdkConfig
    {
        public string ApplicationIdAndroid, ApplicationIdIOS;
        public string BannerIdAndroid, BannerIdIOS;
        public string InterstitialIdAndroid, InterstitialIdIOS;
        public string RewardedVideoIdAndroid, RewardedVideoIdIOS;
        public string UserConsent, SubjectToGDPR;
    }

    public interface AMRGDPRDelegate
    {
        void isGDPRApplicable(bool isGDPRApplicable);
    }

    public interface AMRVirtualCurrencyDelegate
    {
        void didSpendVirtualCurrency(string network, string currency, double amount);
    }

    public interface AMRTrackPurchaseDelegate
    {
        void onResult(string transactionId, AMRSDKTrackPurchaseResult responseCode);
    }

    public interface AMRInterstitialViewDelegate { }

    public interface AMRRewardedVideoViewDelegate { }

    public static class AMRSDK
    {
        private static AMRSdkConfig config;
        private static AMRAdView.EventDelegateReady bannerReady, interstitialReady, rewardedReady;
        private static AMRAdView.EventDelegateFail bannerFail, interstitialFail, rewardedFail;
        private static AMRAdView.EventDelegateShow interstitialShow, rewardedShow;
        private static AMRAdView.EventDelegateDismiss interstitialDismiss, rewardedDismiss;
        private static AMRAdView.EventDelegateComplete rewardedComplete;
        private static bool interstitialLoaded, interstitialShowing, rewardedLoaded, rewardedShowing;

        public static bool BannerShown { get; private set; }
        public static string[] TestSuiteZoneIds { get; private set; }
        public static string AdjustUserId { get; private set; }

        public static void startWithConfig(AMRSdkConfig sdkConfig)
        {
            config = sdkConfig;
            interstitialLoaded = interstitialShowing = rewardedLoaded = rewardedShowing = BannerShown = false;
            Debug.Log("[AMR] started with application id " + sdkConfig.ApplicationIdAndroid);
        }

        public static void setOnBannerReady(AMRAdView.EventDelegateReady handler) { bannerReady = handler; }
        public static void setOnBannerFail(AMRAdView.EventDelegateFail handler) { bannerFail = handler; }
        public static void setOnInterstitialReady(AMRAdView.EventDelegateReady handler) { interstitialReady = handler; }
        public static void setOnInterstitialFail(AMRAdView.EventDelegateFail handler) { interstitialFail = handler; }
        public static void setOnInterstitialShow(AMRAdView.EventDelegateShow handler) { interstitialShow = handler; }
        public static void setOnInterstitialDismiss(AMRAdView.EventDelegateDismiss handler) { interstitialDismiss = handler; }
        public static void setOnRewardedVideoReady(AMRAdView.EventDelegateReady handler) { rewardedReady = handler; }
        public static void setOnRewardedVideoFail(AMRAdView.EventDelegateFail handler) { rewardedFail = handler; }
        public static void setOnRewardedVideoShow(AMRAdView.EventDelegateShow handler) { rewardedShow = handler; }
        public static void setOnRewardedVideoDismiss(AMRAdView.EventDelegateDismiss handler) { rewardedDismiss = handler; }
        public static void setOnRewardedVideoComplete(AMRAdView.EventDelegateComplete handler) { rewardedComplete = handler; }

        private static void Load(string zoneId, ref bool loaded, AMRAdView.EventDelegateReady ready, AMRAdView.EventDelegateFail fail)
        {
            loaded = !string.IsNullOrEmpty(zoneId);
            if (loaded) ready?.Invoke("AMR", 0.0);
            else fail?.Invoke("no zone id");
        }

        public static void loadBanner(AMRSDKBannerPosition position, bool offset)
        {
            bool loaded = false;
            Load(config.BannerIdAndroid, ref loaded, bannerReady, bannerFail);
        }

        public static void loadInterstitial()
        {
            Load(config.InterstitialIdAndroid, ref interstitialLoaded, interstitialReady, interstitialFail);
        }

        public static void loadRewardedVideo()
        {
            Load(config.RewardedVideoIdAndroid, ref rewardedLoaded, rewardedReady, rewardedFail);
        }

        public static bool isInterstitialReady() { return interstitialLoaded; }
        public static bool isInterstitialShowing() { return interstitialShowing; }
        public static bool isRewardedVideoReady() { return rewardedLoaded; }
        public static bool isRewardedVideoShowing() { return rewardedShowing; }

        public static void showBanner()
        {
            BannerShown = true;
            Debug.Log("[AMR] banner shown");
        }

        public static void showInterstitial()
        {
            if (!interstitialLoaded) return;
            interstitialLoaded = false;
            interstitialShowing = true;
            Debug.Log("[AMR] interstitial on screen");
            interstitialShow?.Invoke();
        }

        public static void showRewardedVideo()
        {
            if (!rewardedLoaded) return;
            rewardedLoaded = false;
            rewardedShowing = true;
            Debug.Log("[AMR] rewarded video on screen");
            rewardedShow?.Invoke();
        }

        public static void CloseAd(bool watchedToEnd)
        {
            if (rewardedShowing)
            {
                rewardedShowing = false;
                if (watchedToEnd) rewardedComplete?.Invoke();
                rewardedDismiss?.Invoke();
            }
            else if (interstitialShowing)
            {
                interstitialShowing = false;
                interstitialDismiss?.Invoke();
            }
        }

        public static void startTestSuite(string[] zoneIds)
        {
            TestSuiteZoneIds = zoneIds;
            Debug.Log("[AMR] test suite for " + string.Join(", ", zoneIds));
        }

        public static void setAdjustUserId(string adjustUserId)
        {
            AdjustUserId = adjustUserId;
            Debug.Log("[AMR] Adjust user id " + adjustUserId);
        }
    }
}

namespace AMR.Enums
{
    public enum AMRSDKBannerPosition
    {
        BannerPositionBottom
    }

    public enum AMRSDKTrackPurchaseResult
    {
    }
}
