/*
 * Maps the manager's tracking calls onto the GameAnalytics SDK. Levels become progression events
 * named "Level_<n>", currency gains become resource events, and ad and settings actions become
 * design events with colon-separated hierarchical IDs. Initialize sets up the SDK synchronously
 * and raises no CallbackOnAdaptorReady report.
 */
using System;
using Ixmerel.Common;
using Ixmerel.Common.Classes.AnalyticsManagemet;
using GameAnalyticsSDK;
using UnityEngine;

namespace Ixmerel.Modules.Analytics
{
    [CreateAssetMenu(menuName = "Ixmerel/Analytics/GameAnalyticsAdaptor")]
    public class GameAnalyticsAdaptor : AnalyticsAdaptor
    {
        public override void Initialize()
        {
            GameAnalytics.Initialize();

            base.Initialize();
            Debug.Log("[TRACK] Game Analytics Adaptor Initialized");
        }

        public override void TrackLevelStart(string[] eventData)
        {
            var level = Convert.ToInt32(eventData[0]);
            var score = Convert.ToInt32(eventData[1]);
            var progress = GAProgressionStatus.Start;
            // For example, {"5","300"} sends a Start progression for "Level_5" with score 300.
            // Because the level number is part of the progression name, each level is tracked as a
            // separate progression.
            GameAnalytics.NewProgressionEvent(progress, "Level_" + level, score);
        }

        public override void TrackLevelComplete(string[] eventData)
        {
            var level = Convert.ToInt32(eventData[0]);
            var score = Convert.ToInt32(eventData[1]);
            var progress = GAProgressionStatus.Complete;
            GameAnalytics.NewProgressionEvent(progress, "Level_" + level, score);
        }

        public override void TrackLevelFail(string[] eventData)
        {
            var level = Convert.ToInt32(eventData[0]);
            var progression = Convert.ToInt32(eventData[1]);
            var fail = GAProgressionStatus.Fail;
            // For failures, the score slot carries index 1, the progression value, instead of a
            // score.
            GameAnalytics.NewProgressionEvent(fail, "Level_" + level, progression);
        }

        public override void TrackResourceProgression(int amount)
        {
            // The Source flow marks currency entering the player's balance. The item type and ID
            // "GamePlay"/"Progression" separate this case from ad rewards, which use
            // "Advertising"/"RewardedAd".
            GameAnalytics.NewResourceEvent(
                GAResourceFlowType.Source, // Store (Earn)
                "Cash", // Currency Id
                amount, // Amount
                "GamePlay", // Item type
                "Progression" // Item Id
            );
        }

        public override void TrackResourceAd(int amount)
        {
            GameAnalytics.NewResourceEvent(
                GAResourceFlowType.Source, // Store (Earn)
                "Cash", // Currency Id
                amount, // Amount
                "Advertising", // Item type
                "RewardedAd" // Item Id
            );
        }

        public override void TrackRewardedAdExtraCoinsImpression()
        {
            // IDs follow Ad:Rewarded:<reward>:<action>, mirroring the Firebase adaptor's
            // underscore names one for one.
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraCoins:Impression");
        }

        public override void TrackRewardedAdExtraCoinsClick()
        {
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraCoins:Click");
        }

        public override void TrackRewardedAdExtraCoinsDismiss()
        {
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraCoins:Dismiss");
        }

        public override void TrackRewardedAdExtraCoinsReward()
        {
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraCoins:Reward");
        }

        public override void TrackRewardedAdExtraLifeImpression()
        {
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraLife:Impression");
        }

        public override void TrackRewardedAdExtraLifeClick()
        {
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraLife:Click");
        }

        public override void TrackRewardedAdExtraLifeDismiss()
        {
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraLife:Dismiss");
        }

        public override void TrackRewardedAdExtraLifeReward()
        {
            GameAnalytics.NewDesignEvent("Ad:Rewarded:ExtraLife:Reward");
        }

        public override void TrackInterstitialAdImpression(bool success)
        {
            // The success flag is not part of the design event ID.
            GameAnalytics.NewDesignEvent("Ad:Interstitial:Standard:Impression");
        }

        public override void TrackInterstitialAdClick(bool success)
        {
            GameAnalytics.NewDesignEvent("Ad:Interstitial:Standard:Click");
        }

        public override void TrackInterstitialAdDismiss(bool success)
        {
            GameAnalytics.NewDesignEvent("Ad:Interstitial:Standard:Dismiss");
        }

        public override void TrackSettingsVibrationClick(string[] eventData)
        {
            // "true" or "True" sends Settings:Vibration:On:Click and "false" sends the Off
            // variant. A null entry counts as false, and other text throws FormatException.
            var status = Convert.ToBoolean(eventData[0]);
            if (status)
                GameAnalytics.NewDesignEvent("Settings:Vibration:On:Click");
            else
                GameAnalytics.NewDesignEvent("Settings:Vibration:Off:Click");
        }

        public override void TrackSettingsSoundClick(string[] eventData)
        {
            var status = Convert.ToBoolean(eventData[0]);
            if (status)
                GameAnalytics.NewDesignEvent("Settings:Sound:On:Click");
            else
                GameAnalytics.NewDesignEvent("Settings:Sound:Off:Click");
        }

        /// <summary>
        /// Only the click is recorded; the array's contents are not read.
        /// </summary>
        public override void TrackSettingsGDPRClick(string[] eventData)
        {
            GameAnalytics.NewDesignEvent("Settings:GDPR:View:Click");
        }

        public override void TrackBannerClick()
        {
            // A fixed design event with no value or payload.
            GameAnalytics.NewDesignEvent("Ad:Banner:View:Click");
        }
    }
}
