/*
 * Receives game and ad events and relays each one to every configured analytics adaptor, logging a
 * "[TRACK]" line first. Initialize must run before OnModulesLoaded, because it stores the concrete
 * AnalyticsSettings whose adaptor array every Track method iterates. OnModulesLoaded then
 * registers private handlers on the game's event and ad managers. Level handlers parse the first
 * two string entries for the log but forward the raw array, while rewarded-ad handlers map a
 * context string to one fixed method per reward type. Adaptors can report readiness later through
 * CallbackOnAdaptorReady, which fans out to subscribed listeners.
 */
using System;
using Ixmerel.Common;
using Ixmerel.Common.Classes.AnalyticsManagemet;
using Ixmerel.Common.Interfaces;
using UnityEngine;

namespace Ixmerel.Modules.Analytics
{
    public class AnalyticsManager : IAnalyticsManager
    {
        #region Variables

        /// <summary>
        /// Concrete settings kept from Initialize. This stays null until then, so any Track call
        /// that arrives before Initialize fails on the null reference.
        /// </summary>
        private AnalyticsSettings settings;

        #endregion

        public void Initialize(IAnalyticsSettings settings)
        {
            Debug.Log("[TRACK] AnalyticsManager Initialize");

            // The explicit cast throws InvalidCastException if another IAnalyticsSettings
            // implementation is passed. A null argument passes the cast, but the loop below then
            // fails on it.
            this.settings = (AnalyticsSettings)settings;

            // Adaptors are initialized in array order. Some, such as the Firebase adaptor, finish
            // asynchronously and report later through CallbackOnAdaptorReady.
            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.Initialize();
        }

        public void OnModulesLoaded()
        {
            // These handlers go through the game manager singleton, so its GameEventManager and
            // AdManager must already exist when this runs. Level events deliver a string array
            // with the level at index 0 and the score or progression at index 1.
            IxmerelGameManager.Instance.GameEventManager.SubscribeGameEvent(GameEventType.OnLevelStarted, TrackLevelStart);
            IxmerelGameManager.Instance.GameEventManager.SubscribeGameEvent(GameEventType.OnLevelPassed, TrackLevelComplete);
            IxmerelGameManager.Instance.GameEventManager.SubscribeGameEvent(GameEventType.OnLevelFailed, TrackLevelFail);
            
     
            // Rewarded-ad callbacks carry a context string that the handlers below match exactly.
            // Interstitial callbacks carry a bool that is passed through to the adaptors
            // unchanged.
            IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdImpression(TrackRewardedAdImpression);
            IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdClicked(TrackRewardedAdClick);
            IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdDismissed(TrackRewardedAdDismiss);
            IxmerelGameManager.Instance.AdManager.SubscribeRewardedAdRewarded(TrackRewardedAdReward);
            
            IxmerelGameManager.Instance.AdManager.SubscribeInterstitialAdImpression(TrackInterstitialAdImpression);
            IxmerelGameManager.Instance.AdManager.SubscribeInterstitialAdClicked(TrackInterstitialAdClick);
            IxmerelGameManager.Instance.AdManager.SubscribeInterstitialAdDismissed(TrackInterstitialAdDismiss);
        }

        /// <summary>
        /// Nothing happens per frame; all tracking is driven by the subscriptions made in
        /// OnModulesLoaded.
        /// </summary>
        public void Update(float deltaTime)
        {
        }

        /// <summary>
        /// Returns null if Initialize has not run yet.
        /// </summary>
        public IAnalyticsSettings GetSettings()
        {
            return settings;
        }
        
        //This is for ready
        public event OnAdaptorReady adaptorReadyListeners;
    
        /// <summary>
        /// Listeners receive the adaptor's name and whether its setup succeeded, for example
        /// ("firebase", true) from the Firebase adaptor once its dependencies resolve.
        /// </summary>
        public void SubscribeOnAdaptorReady(OnAdaptorReady callback)
        {
            adaptorReadyListeners += callback;
        }

        public void UnsubscribeOnAdaptorReady(OnAdaptorReady callback)
        {
            adaptorReadyListeners -= callback;
        }   
    
        public void CallbackOnAdaptorReady(string adaptor,bool success)
        {
            // Returns quietly when nobody has subscribed, so adaptors can report readiness at any
            // time. Otherwise every listener is invoked in subscription order.
            if (adaptorReadyListeners == null || adaptorReadyListeners.GetInvocationList().Length == 0)
                return;

            adaptorReadyListeners(adaptor,success);
        }  

        #region Track

        private void TrackLevelStart(string[] eventData)
        {
            // Parsing here only feeds the log line; for example, {"3","120"} logs level=3
            // score=120. A missing second entry throws IndexOutOfRangeException, non-numeric text
            // throws FormatException, and a null entry becomes 0. Either exception stops the
            // handler before any adaptor is called.
            var level = Convert.ToInt32(eventData[0]);
            var score = Convert.ToInt32(eventData[1]);
            Debug.Log($"[TRACK] TrackLevelStart: level={level} score={score}");

            // Adaptors get the original string array and parse it themselves.
            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackLevelStart(eventData);
        }

        private void TrackLevelComplete(string[] eventData)
        {
            // Same parsing and failure cases as TrackLevelStart.
            var level = Convert.ToInt32(eventData[0]);
            var score = Convert.ToInt32(eventData[1]);
            Debug.Log($"[TRACK] TrackLevelComplete: level={level} score={score}");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackLevelComplete(eventData);
        }

        private void TrackLevelFail(string[] eventData)
        {
            // For failures, index 1 is read as progression rather than score; adaptors receive the
            // same array.
            var level = Convert.ToInt32(eventData[0]);
            var progression = Convert.ToInt32(eventData[1]);
            Debug.Log($"[TRACK] TrackLevelFail: level={level} progression={progression}");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackLevelFail(eventData);
        }

        /// <summary>
        /// The amount arrives already numeric, so there is no parsing step that could throw before
        /// dispatch.
        /// </summary>
        private void TrackResourceProgression(int amount)
        {
            Debug.Log($"[TRACK] TrackResourceProgression: amount={amount}");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackResourceProgression(amount);
        }

        private void TrackResourceAd(int amount)
        {
            Debug.Log($"[TRACK] TracResourceAd: amount={amount}");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackResourceAd(amount);
        }
        
        private void TrackRewardedAdImpression(string context)
        {
            // Matching is exact and case-sensitive. "ExtraCoin" goes to the coin handlers and
            // "ExtraLife" to the life handlers. Anything else, including null, only logs and
            // reaches no adaptor.
            switch (context)
            {
                case "ExtraCoin":
                    TrackRewardedAdExtraCoinsImpression();
                    break;
                case "ExtraLife":
                    TrackRewardedAdExtraLifeImpression();
                    break;
                default:
                    Debug.Log("[TRACK] TrackRewardedAdImpression: Unsupported context");
                    break;
            }
        }
        
        private void TrackRewardedAdClick(string context)
        {
            // Uses the same mapping as TrackRewardedAdImpression, so a new reward type needs a
            // case in all four rewarded handlers and matching per-reward methods.
            switch (context)
            {
                case "ExtraCoin":
                    TrackRewardedAdExtraCoinsClick();
                    break;
                case "ExtraLife":
                    TrackRewardedAdExtraLifeClick();
                    break;
                default:
                    Debug.Log("[TRACK] TrackRewardedAdClick: Unsupported context");
                    break;
            }
        }

        private void TrackRewardedAdDismiss(string context)
        {
            switch (context)
            {
                case "ExtraCoin":
                    TrackRewardedAdExtraCoinsDismiss();
                    break;
                case "ExtraLife":
                    TrackRewardedAdExtraLifeDismiss();
                    break;
                default:
                    Debug.Log("[TRACK] TrackRewardedAdDismiss: Unsupported context");
                    break;
            }
        }

        private void TrackRewardedAdReward(string context)
        {
            switch (context)
            {
                case "ExtraCoin":
                    TrackRewardedAdExtraCoinsReward();
                    break;
                case "ExtraLife":
                    TrackRewardedAdExtraLifeReward();
                    break;
                default:
                    Debug.Log("[TRACK] TrackRewardedAdReward: Unsupported context");
                    break;
            }
        }
        /// <summary>
        /// The per-reward methods take no arguments. The context string has already been consumed
        /// by the switch, and each adaptor chooses its own event name.
        /// </summary>
        private void TrackRewardedAdExtraCoinsImpression()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraCoinsImpression");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraCoinsImpression();
        }

        private void TrackRewardedAdExtraCoinsClick()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraCoinsClick");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraCoinsClick();
        }

        private void TrackRewardedAdExtraCoinsDismiss()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraCoinsDismiss");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraCoinsDismiss();
        }

        private void TrackRewardedAdExtraCoinsReward()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraCoinsReward");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraCoinsReward();
        }

        private void TrackRewardedAdExtraLifeImpression()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraLifeImpression");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraLifeImpression();
        }

        private void TrackRewardedAdExtraLifeClick()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraLifeClick");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraLifeClick();
        }

        private void TrackRewardedAdExtraLifeDismiss()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraLifeDismiss");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraLifeDismiss();
        }

        private void TrackRewardedAdExtraLifeReward()
        {
            Debug.Log("[TRACK] TrackRewardedAdExtraLifeReward");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackRewardedAdExtraLifeReward();
        }

        /// <summary>
        /// The success flag is not logged here but is handed to each adaptor exactly as received.
        /// </summary>
        private void TrackInterstitialAdImpression(bool success)
        {
            Debug.Log("[TRACK] TrackInterstitialAdImpression");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackInterstitialAdImpression(success);
        }

        private void TrackInterstitialAdClick(bool success)
        {
            Debug.Log("[TRACK] TrackInterstitialAdClick");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackInterstitialAdClick(success);
        }

        private void TrackInterstitialAdDismiss(bool success)
        {
            Debug.Log("[TRACK] TrackInterstitialAdDismiss");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackInterstitialAdDismiss(success);
        }

        private void TrackSettingsVibrationClick(string[] eventData)
        {
            // Convert.ToBoolean accepts "true" or "false" in any case, treats a null entry as
            // false, and throws FormatException on other text. The array itself is forwarded
            // unchanged.
            var status = Convert.ToBoolean(eventData[0]);
            Debug.Log($"[TRACK] TrackSettingsVibrationClick: status={status}");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackSettingsVibrationClick(eventData);
        }

        private void TrackSettingsSoundClick(string[] eventData)
        {
            var status = Convert.ToBoolean(eventData[0]);
            Debug.Log($"[TRACK] TrackSettingsSoundClick: status={status}");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackSettingsSoundClick(eventData);
        }

        /// <summary>
        /// No entry is read here, so any array, even an empty one, is forwarded.
        /// </summary>
        private void TrackSettingsGDPRClick(string[] eventData)
        {
            Debug.Log("[TRACK] TrackSettingsGDPRClick");

            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackSettingsGDPRClick(eventData);
        }

        /// <summary>
        /// No payload is sent; each adaptor logs its own fixed banner event.
        /// </summary>
        private void TrackBannerClick()
        {
            Debug.Log("[TRACK] TrackBannerClick");
            foreach (var adaptor in this.settings.GetAnalyticsAdaptors())
                adaptor.TrackBannerClick();
        }

        #endregion
    }
}
