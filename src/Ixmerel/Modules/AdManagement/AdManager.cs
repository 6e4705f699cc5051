/*
 * Fronts one ad provider and passes its ad events on to subscribers. Initialize must run first: it
 * casts the settings to AdSettings, builds the provider and hands it those settings. Until then
 * every Show, ready-check and SetAdjustUserId call would dereference a null provider. Show and
 * ready calls go straight through to the provider. AdMostProvider reports impressions, dismissals
 * and rewards by calling the Callback methods of the same names on
 * IxmerelGameManager.Instance.AdManager, and each Callback method raises the matching event.
 * Rewarded events carry the context string given to ShowRewardedAd, and interstitial events carry
 * a bool.
 */
using UnityEngine;
using Ixmerel.Common.Interfaces;
using Ixmerel.Common;

namespace Ixmerel.Modules.AdManagement
{
    public class AdManager : IAdManager, IModule<IAdSettings>
    {
        /// <summary>
        /// Kept as the concrete AdSettings because the provider's Initialize takes that type;
        /// GetSettings hands it back as IAdSettings.
        /// </summary>
        private AdSettings settings;
        
        /// <summary>
        /// Null until Initialize runs InitializeProvider; every forwarding method below uses it
        /// without a null check.
        /// </summary>
        private IAdProvider adProvider;

        /// <summary>
        /// These are public events, so callers may also attach with += directly; the Subscribe and
        /// Unsubscribe methods below do exactly that.
        /// </summary>
        public event OnRewardedAdImpression  rewardedAdImpressionListeners;
        public event OnRewardedAdClicked rewardedAdClickedListeners;
        public event OnRewardedAdDismissed rewardedAdDismissedListeners;
        public event OnRewardedAdRewarded rewardedAdRewardedListeners;
        public event OnInterstitialAdImpression interstitialAdImpressionListeners;
        public event OnInterstitialAdClicked interstitialAdClickedListeners;
        public event OnInterstitialAdDismissed interstitialAdDismissedListeners;
        public event OnBannerAdClicked bannerAdClickedListeners;

        private void InitializeProvider ()
        {
            // Both branches construct an AdMostProvider, so any factory key, including null or an
            // unknown one, ends up with that provider.
            string factoryKey = settings.GetProviderFactoryKey ();
            
            if (factoryKey == AdMostProvider.providerKey)
            {
                adProvider = new AdMostProvider ();
            }
            else
            {
                adProvider = new AdMostProvider ();
            }
            
            // This runs after adProvider is assigned, because initializing the provider starts the
            // SDK and schedules the first loads. Calling Initialize again would create and start a
            // second provider.
            adProvider.Initialize (settings);
        }

        public void Initialize (IAdSettings settings)
        {
            // The cast throws InvalidCastException if an IAdSettings other than AdSettings is
            // passed, and no provider is created in that case.
            this.settings = (AdSettings) settings;
            
            InitializeProvider ();
        }

        public void OnModulesLoaded ()
        {

        }

        public void ShowBannerAd ()
        {
            adProvider.ShowBannerAd ();
        }

        public void ShowInterstitialAd ()
        {
            adProvider.ShowInterstitialAd ();
        }

        /// <summary>
        /// The provider keeps this context only when a rewarded ad is ready. It then hands the
        /// context back unchanged to the rewarded impression, reward and dismiss callbacks for that
        /// showing.
        /// </summary>
        public void ShowRewardedAd (string context = "")
        {
            adProvider.ShowRewardedAd (context);
        }

        public bool RewardedAdReadyToShow ()
        {
            return adProvider.RewardedAdReadyToShow ();
        }

        public bool InterstitialAdReadyToShow ()
        {
            return adProvider.InterstitialAdReadyToShow ();
        }

        public void SetAdjustUserId (string adjustUserId)
        {
            adProvider.SetAdjustUserId (adjustUserId);
        }

        public void SubscribeRewardedAdImpression (OnRewardedAdImpression callback)
        {
            // Adding the same callback twice makes it run twice per event; removing it once leaves
            // one copy attached.
            rewardedAdImpressionListeners += callback;
        }

        public void SubscribeRewardedAdClicked (OnRewardedAdClicked callback)
        {
            rewardedAdClickedListeners += callback;
        }

        public void SubscribeRewardedAdDismissed (OnRewardedAdDismissed callback)
        {
            rewardedAdDismissedListeners += callback;
        }

        public void SubscribeRewardedAdRewarded (OnRewardedAdRewarded callback)
        {
            rewardedAdRewardedListeners += callback;
        }

        public void UnsubscribeRewardedAdImpression (OnRewardedAdImpression callback)
        {
            // Removing a callback that was never added leaves the event unchanged.
            rewardedAdImpressionListeners -= callback;
        }

        public void UnsubscribeRewardedAdClicked (OnRewardedAdClicked callback)
        {
            rewardedAdClickedListeners -= callback;
        }

        public void UnsubscribeRewardedAdDismissed (OnRewardedAdDismissed callback)
        {
            rewardedAdDismissedListeners -= callback;
        }

        public void UnsubscribeRewardedAdRewarded (OnRewardedAdRewarded callback)
        {
            rewardedAdRewardedListeners -= callback;
        }

        public void SubscribeInterstitialAdImpression (OnInterstitialAdImpression callback)
        {
            interstitialAdImpressionListeners += callback;
        }

        public void SubscribeInterstitialAdClicked (OnInterstitialAdClicked callback)
        {
            interstitialAdClickedListeners += callback;
        }

        public void SubscribeInterstitialAdDismissed (OnInterstitialAdDismissed callback)
        {
            interstitialAdDismissedListeners += callback;
        }

        public void UnsubscribeInterstitialAdImpression (OnInterstitialAdImpression callback)
        {
            interstitialAdImpressionListeners -= callback;
        }

        public void UnsubscribeInterstitialAdClicked (OnInterstitialAdClicked callback)
        {
            interstitialAdClickedListeners -= callback;
        }

        public void UnsubscribeInterstitialAdDismissed (OnInterstitialAdDismissed callback)
        {
            interstitialAdDismissedListeners -= callback;
        }

        public void SubscribeBannerAdClicked (OnBannerAdClicked callback)
        {
            bannerAdClickedListeners += callback;
        }

        public void UnsubscribeBannerAdClicked (OnBannerAdClicked callback)
        {
            bannerAdClickedListeners -= callback;
        }

        public void CallbackInterstitialAdImpression (bool success)
        {
            // Prevent Callback if nobody is listening
            if (interstitialAdImpressionListeners == null || interstitialAdImpressionListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            // Subscribers run in the order they were added. If one throws, the later ones are
            // skipped and the exception propagates to the provider handler that called this.
            interstitialAdImpressionListeners (success);
        }

        public void CallbackInterstitialAdClicked (bool success)
        {
            // Prevent Callback if nobody is listening
            if (interstitialAdClickedListeners == null || interstitialAdClickedListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            interstitialAdClickedListeners (success);
        }

        public void CallbackInterstitialAdDismissed (bool success)
        {
            // Prevent Callback if nobody is listening
            if (interstitialAdDismissedListeners == null || interstitialAdDismissedListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            interstitialAdDismissedListeners (success);
        }

        /// <summary>
        /// The provider passes the context it stored when the rewarded ad was shown, which can be
        /// null.
        /// </summary>
        public void CallbackRewardedAdImpression (string context)
        {
            // Prevent Callback if nobody is listening
            if (rewardedAdImpressionListeners == null || rewardedAdImpressionListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            rewardedAdImpressionListeners (context);
        }

        public void CallbackRewardedAdClicked (string context)
        {
            // Prevent Callback if nobody is listening
            if (rewardedAdClickedListeners == null || rewardedAdClickedListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            rewardedAdClickedListeners (context);
        }

        public void CallbackRewardedAdDismissed (string context)
        {
            // Prevent Callback if nobody is listening
            if (rewardedAdDismissedListeners == null || rewardedAdDismissedListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            rewardedAdDismissedListeners (context);
        }

        /// <summary>
        /// Raised from the provider's rewarded-video complete handler, not on show or on dismiss.
        /// </summary>
        public void CallbackRewardedAdRewarded (string context)
        {
            // Prevent Callback if nobody is listening
            if (rewardedAdRewardedListeners == null || rewardedAdRewardedListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            rewardedAdRewardedListeners (context);
        }

        public void CallbackBannerAdClicked (bool success)
        {
            // Prevent Callback if nobody is listening
            if (bannerAdClickedListeners == null || bannerAdClickedListeners.GetInvocationList ().Length == 0)
            {
                return;
            }

            bannerAdClickedListeners (success);
        }

        /// <summary>
        /// This method does nothing; the provider's delayed requests run as coroutines instead of
        /// being driven from here.
        /// </summary>
        public void Update (float deltaTime)
        {
        }

        public IAdSettings GetSettings ()
        {
            return settings;
        }
    }
}
