/*
 * Drives the AdMost SDK through AMRSDK for banner, interstitial and rewarded ads. Initialize
 * configures and starts the SDK, registers the handlers, then asks for each format with a 3-second
 * delay. Each Request method refuses to load while an ad is ready, showing or already loading. A
 * nonzero coolOff defers the request to a coroutine on IxmerelGameManager.Instance, which calls
 * the same method again with 0. The loading flags are set just before a load and cleared by the
 * ready and fail handlers; failures and dismissals request a new ad 3 seconds later. Show,
 * complete and dismiss events are passed to the AdManager's Callback methods.
 */
using UnityEngine;
using System.Collections;
using Ixmerel.Common;
using Ixmerel.Common.Interfaces;
using AMR;

namespace Ixmerel.Modules.AdManagement
{
    public class AdMostProvider : IAdProvider
    {
        /// <summary>
        /// AdManager compares this key with the one from AdSettings when it picks its provider;
        /// GetProviderFactoryKey returns it too.
        /// </summary>
        public const string providerKey = "ad-most";

        #region variables
        private string appId = null;
        private string interstitialAdUnitId = null;
        private string rewardedAdUnitId = null;
        private string bannerAdUnitId = null;

        /// <summary>
        /// Each loading flag is true from a load call until that format's ready or fail handler
        /// runs, and it blocks further loads in between.
        /// </summary>
        private bool interstitialAdLoading = false;
        private bool rewardedAdLoading = false;
        private bool bannerAdLoading = false;
        /// <summary>
        /// Set by OnBannerReady and cleared only by OnBannerFail, so after the first banner loads,
        /// RequestBannerAd does nothing unless a later failure is reported.
        /// </summary>
        private bool bannerAdReady = false;
        /// <summary>
        /// Context from the last ShowRewardedAd call that found an ad ready. It stays set after
        /// dismissal until the next ShowRewardedAd replaces it or clears it to null.
        /// </summary>
        private string rewardedAdContext = null;
        
        #endregion

        public string GetProviderFactoryKey()
        {
            return providerKey;
        }

        /// <summary>
        /// Android and iOS receive the same ids. Handlers are registered right after start. The
        /// initial requests pass 3, so the first loads run 3 seconds later from coroutines on
        /// IxmerelGameManager.Instance, which must exist by then.
        /// </summary>
        public void Initialize(AdSettings settings)
        {
            this.appId = settings.GetAppID();
            this.bannerAdUnitId = settings.GetBannerAdID();
            this.rewardedAdUnitId = settings.GetRewardedAdID();
            this.interstitialAdUnitId = settings.GetInterstitialAdID();

            AMRSdkConfig sdkConfig = new AMRSdkConfig();
            sdkConfig.ApplicationIdAndroid = appId;
            sdkConfig.ApplicationIdIOS = appId;
            sdkConfig.BannerIdAndroid = bannerAdUnitId;
            sdkConfig.BannerIdIOS = bannerAdUnitId;
            sdkConfig.InterstitialIdAndroid = interstitialAdUnitId;
            sdkConfig.InterstitialIdIOS = interstitialAdUnitId;
            sdkConfig.RewardedVideoIdAndroid = rewardedAdUnitId;
            sdkConfig.RewardedVideoIdIOS = rewardedAdUnitId;
            sdkConfig.UserConsent = "1";
            sdkConfig.SubjectToGDPR = "1";

            AMRSDK.startWithConfig(sdkConfig);

            AMRSDK.setOnBannerReady(OnBannerReady);
            AMRSDK.setOnBannerFail(OnBannerFail);

            AMRSDK.setOnInterstitialReady(OnInterstitialReady);
            AMRSDK.setOnInterstitialFail(OnInterstitialFail);
            AMRSDK.setOnInterstitialShow(OnInterstitialShow);
            AMRSDK.setOnInterstitialDismiss(OnInterstitialDismiss);
            

            AMRSDK.setOnRewardedVideoReady(OnRewardedAdReady);
            AMRSDK.setOnRewardedVideoFail(OnRewardedAdFail);
            AMRSDK.setOnRewardedVideoShow(OnRewardedAdShow);
            AMRSDK.setOnRewardedVideoDismiss(OnRewardedAdDismiss);
            AMRSDK.setOnRewardedVideoComplete(OnRewardedAdComplete);

            RequestBannerAd(3);
            RequestInterstitialAd(3);
            RequestRewardedAd(3);

        }

        public void RequestInterstitialAd(int coolOff)
        {
          
            // An interstitial that is ready or on screen counts as present, so this never queues a
            // second one behind it.
            if(AMRSDK.isInterstitialReady() || AMRSDK.isInterstitialShowing() || interstitialAdLoading)
            {
                Debug.Log("[ADMOST] Interstitial Ad loaded, showing or currently loading");
                return;
            }

            // Worked example: Initialize calls this with 3, and nothing is ready or loading, so a
            // coroutine waits 3 seconds and calls again with 0. That call repeats the checks above
            // and only then sets the flag and loads. Because the flag is not set during the wait,
            // several delayed calls can be pending at once, but after the first starts a load the
            // others return at the first check.
            if(coolOff != 0 )
            {
                 IxmerelGameManager.Instance.StartCoroutine(WaitForInterstitial(coolOff));
                return;
            }

            Debug.Log("[ADMOST] RequestInterstitialAd");
            // The flag is set before the load call, so even a result reported during that call
            // finds the flag already true and clears it.
            interstitialAdLoading = true;
            AMRSDK.loadInterstitial();

        }

        IEnumerator WaitForInterstitial(int coolOff)
        {
            Debug.Log("[ADMOST] Delaying Interstitial Ad request for "+coolOff+" seconds");
            // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the request until
            // time resumes.
            yield return new WaitForSeconds(coolOff);
            RequestInterstitialAd(0);
        }

        public void RequestRewardedAd(int coolOff)
        {
          
            // Same gate and delay rules as RequestInterstitialAd, using the SDK's rewarded-video
            // state.
            if(AMRSDK.isRewardedVideoReady() || AMRSDK.isRewardedVideoShowing() || rewardedAdLoading)
            {
                Debug.Log("[ADMOST] Rewarded Ad loaded, showing or currently loading");
                return;
            }

           if(coolOff != 0)
            {
                 IxmerelGameManager.Instance.StartCoroutine(WaitForRewardedAd(coolOff));
                return;
            }
            Debug.Log("[ADMOST] RequestRewardedAd");
            rewardedAdLoading = true;
            AMRSDK.loadRewardedVideo();
       
        }

        IEnumerator WaitForRewardedAd(int coolOff)
        {
            Debug.Log("[ADMOST] Delaying Rewarded Ad request for "+coolOff+" seconds");
            yield return new WaitForSeconds(coolOff);
            RequestRewardedAd(0);

        }

        public bool InterstitialAdReadyToShow()
        {
            return AMRSDK.isInterstitialReady();
        }

        public bool RewardedAdReadyToShow()
        {
            return AMRSDK.isRewardedVideoReady();
        }

        public void RequestBannerAd(int coolOff)
        {
            // Unlike the other formats, the banner gate uses only local flags, not an SDK ready or
            // showing query.
            if(bannerAdLoading || bannerAdReady)
            {
                Debug.Log("[ADMOST] Banner Ad loaded, showing or currently loading");
                return;
            }

            if(coolOff != 0)
            {
                 IxmerelGameManager.Instance.StartCoroutine(WaitForBannerAd(coolOff));
                return;
            }

            Debug.Log("[ADMOST] RequestBannerAd");
            bannerAdLoading = true;
            // Loads at the bottom position; OnBannerReady shows the banner as soon as it arrives.
            AMRSDK.loadBanner(AMR.Enums.AMRSDKBannerPosition.BannerPositionBottom, false);
  
    
        }

        IEnumerator WaitForBannerAd(int coolOff)
        {
            Debug.Log("[ADMOST] Delaying Banner Ad request for "+coolOff+" seconds");
            yield return new WaitForSeconds(coolOff);
            RequestBannerAd(0);
        }

        public void ShowBannerAd()
        { 
            Debug.Log("[ADMOST] ShowBannerAd");
            // Relies on bannerAdReady rather than an SDK query; the flag is true from
            // OnBannerReady until an OnBannerFail.
            if(bannerAdReady)
            {
                AMRSDK.showBanner();
            }
            else
            {
                Debug.Log("[ADMOST] Banner Ad is not ready");
            }
                      
        }

        public void ShowInterstitialAd()
        {        

           Debug.Log("[ADMOST] ShowInterstitialAd");

            // When nothing is ready this only logs. It neither loads nor calls any manager
            // callback, so the caller gets no dismiss event.
            if(AMRSDK.isInterstitialReady())
            {
                AMRSDK.showInterstitial();
            }
            else
            {
                Debug.Log("[ADMOST] Interstitial Ad is not ready");
            }

        }

        public void ShowRewardedAd(string context)
        {

            Debug.Log("[ADMOST] ShowRewardedAd");

            // The context is stored before showRewardedVideo so the show, complete and dismiss
            // handlers pass it back, even one reported during the call. A call made when no ad is
            // ready clears it to null.
            if(AMRSDK.isRewardedVideoReady())
            {
                 rewardedAdContext = context;
                AMRSDK.showRewardedVideo();
            }
            else
            {
                rewardedAdContext = null;
                Debug.Log("[ADMOST] Rewarded Ad is not ready");
            }
        }

        public void StartMediationTestSuite()
        {
            Debug.Log("[ADMOST] StartMediationTestSuite: "+bannerAdUnitId+", "+interstitialAdUnitId+", "+rewardedAdUnitId);
            // Passes the three ad unit ids in banner, interstitial, rewarded order; any id that
            // Initialize has not yet set is null.
            AMRSDK.startTestSuite(new string[]{bannerAdUnitId, interstitialAdUnitId, rewardedAdUnitId});
        }

        public void SetAdjustUserId(string adjustUserId)
        {
            AMRSDK.setAdjustUserId(adjustUserId);
        }


        #region Banner AdMost Callbacks

        
        private void OnBannerFail(string errorMessage)
        {
            // Both banner flags are cleared so that the retry 3 seconds later gets past the gate
            // in RequestBannerAd.
            bannerAdLoading = false;
            bannerAdReady = false;
            Debug.Log("[ADMOST] OnBannerFail: "+errorMessage);
            RequestBannerAd(3);
        }

        private void OnBannerReady(string networkName, double ecpm)
        { 
            Debug.Log("[ADMOST] OnBannerReady");
            bannerAdLoading = false;
            bannerAdReady = true;

            // The banner is shown as soon as it loads, without waiting for ShowBannerAd.
            AMRSDK.showBanner();
        }

        #endregion

        #region Interstitial AdMost Callbacks

        private void OnInterstitialDismiss()
        {
            Debug.Log("[ADMOST] OnInterstitialDismiss");
            // The manager is notified before the reload is queued. The retry waits 3 seconds and
            // loads only if nothing is ready, showing or loading.
            IxmerelGameManager.Instance.AdManager.CallbackInterstitialAdDismissed(true);
            RequestInterstitialAd(3);
        }
   
        private void OnInterstitialShow()
        {
            Debug.Log("[ADMOST] OnInterstitialShow");
            IxmerelGameManager.Instance.AdManager.CallbackInterstitialAdImpression(true);
        }

        private void OnInterstitialFail(string errorMessage)
        {
            Debug.Log("[ADMOST] OnInterstitialFail: "+errorMessage);
            // Clearing the flag first lets the delayed retry get past the loading check.
            interstitialAdLoading = false;
            RequestInterstitialAd(3);        
        }

        private void OnInterstitialReady(string networkName, double ecpm)
        { 
            Debug.Log("[ADMOST] OnInterstitialReady");
            // Nothing is shown here; the ad waits for ShowInterstitialAd, and
            // InterstitialAdReadyToShow reads the SDK state rather than this flag.
            interstitialAdLoading = false;
        }

        #endregion

        #region Rewarded AdMost Callbacks

        private void OnRewardedAdComplete()
        {
            Debug.Log("[ADMOB] OnRewardedAdComplete");
            // Passes the stored context, so the reward event matches the ShowRewardedAd call that
            // showed this video.
            IxmerelGameManager.Instance.AdManager.CallbackRewardedAdRewarded(rewardedAdContext);
        }

        private void OnRewardedAdDismiss()
        {   
           Debug.Log("[ADMOST] OnRewardedAdDismiss");
            IxmerelGameManager.Instance.AdManager.CallbackRewardedAdDismissed(rewardedAdContext);
           // The reload is queued on dismissal; completion alone does not request another video.
           RequestRewardedAd(3);
        }

        private void OnRewardedAdShow()
        {
            Debug.Log("[ADMOST] OnRewardedAdShow");
            IxmerelGameManager.Instance.AdManager.CallbackRewardedAdImpression(rewardedAdContext);
        }

        private void OnRewardedAdFail(string errorMessage)
        {
            Debug.Log("[ADMOST] OnRewardedAdFail: "+errorMessage);
            rewardedAdLoading = false;
            RequestRewardedAd(3);
        }

        private void OnRewardedAdReady(string networkName, double ecpm)
        { 
            Debug.Log("[ADMOST] OnRewardedAdReady");
            rewardedAdLoading = false;
        }

        #endregion


    }
}
