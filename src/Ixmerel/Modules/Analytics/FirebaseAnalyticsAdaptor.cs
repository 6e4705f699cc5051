/*
 * Translates the manager's tracking calls into Firebase Analytics events. Initialize starts an
 * asynchronous dependency check and reports the result to AnalyticsManager through
 * CallbackOnAdaptorReady. The Track methods call FirebaseAnalytics.LogEvent, using Firebase's
 * standard level and virtual-currency events where they fit and fixed underscore-separated custom
 * names for ads and settings. Level methods parse index 0 as the level and index 1 as the score or
 * progression.
 */
using System;
using Ixmerel.Common;
using Ixmerel.Common.Classes.AnalyticsManagemet;
using Firebase;
using Firebase.Analytics;
using UnityEngine;

namespace Ixmerel.Modules.Analytics
{
    [CreateAssetMenu(menuName = "Ixmerel/Analytics/FirebaseAdaptor")]
    public class FirebaseAnalyticsAdaptor : AnalyticsAdaptor
    {
        public override void Initialize()
        {
            // The check runs in the background, so base.Initialize and the log line below run
            // before the result is known. Readiness is reported only from inside the continuation.
            FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
            {
                // Reading Result here does not wait, because the continuation runs only once the
                // check has finished.
                var dependencyStatus = task.Result;
                if (dependencyStatus == DependencyStatus.Available)
                {
                    // Obtains the default Firebase app once dependencies are usable, then reports
                    // success under the name "firebase".
                    var app = FirebaseApp.DefaultInstance;
                    IxmerelGameManager.Instance.AnalyticsManager.CallbackOnAdaptorReady("firebase",true);
                }
                else
                {
                    // Any status other than Available is logged as an error and reported as a
                    // failed "firebase" adaptor, so listeners can react to it.
                    Debug.LogError($"Could not resolve all Firebase dependencies: {dependencyStatus}");
                    IxmerelGameManager.Instance.AnalyticsManager.CallbackOnAdaptorReady("firebase",false);
                }
            });
            
    
        
            
            base.Initialize();
            Debug.Log("[TRACK] Firebase Adaptor Initialized");
        }

        public override void TrackLevelStart(string[] eventData)
        {
            // For example, {"4","250"} logs level_start with level 4 and score 250. A missing or
            // non-numeric entry throws before anything is logged.
            var level = Convert.ToInt32(eventData[0]);
            var score = Convert.ToInt32(eventData[1]);

            FirebaseAnalytics.LogEvent(
                FirebaseAnalytics.EventLevelStart,
                new Parameter(FirebaseAnalytics.ParameterLevel, level),
                new Parameter(FirebaseAnalytics.ParameterScore, score)
            );
        }

        public override void TrackLevelComplete(string[] eventData)
        {
            var level = Convert.ToInt32(eventData[0]);
            var score = Convert.ToInt32(eventData[1]);

            // Completion is logged as Firebase's level-up event rather than as a separate
            // completion event.
            FirebaseAnalytics.LogEvent(
                FirebaseAnalytics.EventLevelUp,
                new Parameter(FirebaseAnalytics.ParameterLevel, level),
                new Parameter(FirebaseAnalytics.ParameterScore, score)
            );
        }

        public override void TrackLevelFail(string[] eventData)
        {
            var level = Convert.ToInt32(eventData[0]);
            var progression = Convert.ToInt32(eventData[1]);

            // Failures use Firebase's level-end event, with a custom "Progression" parameter
            // carrying index 1.
            FirebaseAnalytics.LogEvent(
                FirebaseAnalytics.EventLevelEnd,
                new Parameter(FirebaseAnalytics.ParameterLevel, level),
                new Parameter("Progression", progression)
            );
        }

        public override void TrackResourceProgression(int amount)
        {
            // Both currency methods log the same earn event for "Cash" and differ only in the
            // source parameter: "Progression" here, "Advertising" in TrackResourceAd.
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEarnVirtualCurrency,
                new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "Cash"),
                new Parameter(FirebaseAnalytics.ParameterQuantity, amount),
                new Parameter(FirebaseAnalytics.ParameterSource, "Progression")
            );
        }

        public override void TrackResourceAd(int amount)
        {
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEarnVirtualCurrency,
                new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "Cash"),
                new Parameter(FirebaseAnalytics.ParameterQuantity, amount),
                new Parameter(FirebaseAnalytics.ParameterSource, "Advertising")
            );
        }

        /// <summary>
        /// Rewarded events use fixed names of the form Ad_Rewarded_&lt;reward&gt;_&lt;action&gt;,
        /// one name per reward type and action.
        /// </summary>
        public override void TrackRewardedAdExtraCoinsImpression()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraCoins_Impression");
        }

        public override void TrackRewardedAdExtraCoinsClick()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraCoins_Click");
        }

        public override void TrackRewardedAdExtraCoinsDismiss()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraCoins_Dismiss");
        }

        public override void TrackRewardedAdExtraCoinsReward()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraCoins_Reward");
        }

        public override void TrackRewardedAdExtraLifeImpression()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraLife_Impression");
        }

        public override void TrackRewardedAdExtraLifeClick()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraLife_Click");
        }

        public override void TrackRewardedAdExtraLifeDismiss()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraLife_Dismiss");
        }

        public override void TrackRewardedAdExtraLifeReward()
        {
            FirebaseAnalytics.LogEvent("Ad_Rewarded_ExtraLife_Reward");
        }

        /// <summary>
        /// The success flag does not change the logged name. Every interstitial event is logged
        /// under the Standard placement name.
        /// </summary>
        public override void TrackInterstitialAdImpression(bool success)
        {
            FirebaseAnalytics.LogEvent("Ad_Interstitial_Standard_Impression");
        }

        public override void TrackInterstitialAdClick(bool success)
        {
            FirebaseAnalytics.LogEvent("Ad_Interstitial_Standard_Click");
        }

        public override void TrackInterstitialAdDismiss(bool success)
        {
            FirebaseAnalytics.LogEvent("Ad_Interstitial_Standard_Dismiss");
        }

        public override void TrackSettingsVibrationClick(string[] eventData)
        {
            // The parsed flag picks between the On and Off event names; for example, "true" logs
            // Settings_Vibration_On_Click. Text other than true or false throws FormatException.
            var status = Convert.ToBoolean(eventData[0]);
            if (status)
                FirebaseAnalytics.LogEvent("Settings_Vibration_On_Click");
            else
                FirebaseAnalytics.LogEvent("Settings_Vibration_Off_Click");
        }

        public override void TrackSettingsSoundClick(string[] eventData)
        {
            var status = Convert.ToBoolean(eventData[0]);
            if (status)
                FirebaseAnalytics.LogEvent("Settings_Sound_On_Click");
            else
                FirebaseAnalytics.LogEvent("Settings_Sound_Off_Click");
        }

        /// <summary>
        /// The array is not read; one fixed event is logged per click.
        /// </summary>
        public override void TrackSettingsGDPRClick(string[] eventData)
        {
            FirebaseAnalytics.LogEvent("Settings_GDPR_View_Click");
        }

        public override void TrackBannerClick()
        {
            FirebaseAnalytics.LogEvent("Ad_Banner_View_Click");
        }
    }
}
