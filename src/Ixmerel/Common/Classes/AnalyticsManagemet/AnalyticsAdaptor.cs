using UnityEngine;

namespace Ixmerel.Common.Classes.AnalyticsManagemet
{
    public class AnalyticsAdaptor : ScriptableObject
    {
        public GameObject AdaptorPrefab;

        public virtual void Initialize()
        {
        }

        public virtual void TrackLevelStart(string[] eventData)
        {
        }

        public virtual void TrackLevelComplete(string[] eventData)
        {
        }

        public virtual void TrackLevelFail(string[] eventData)
        {
        }

        public virtual void TrackResourceProgression(int amount)
        {
        }

        public virtual void TrackResourceAd(int amount)
        {
        }

        public virtual void TrackRewardedAdExtraCoinsImpression()
        {
        }

        public virtual void TrackRewardedAdExtraCoinsClick()
        {
        }

        public virtual void TrackRewardedAdExtraCoinsDismiss()
        {
        }

        public virtual void TrackRewardedAdExtraCoinsReward()
        {
        }

        public virtual void TrackRewardedAdExtraLifeImpression()
        {
        }

        public virtual void TrackRewardedAdExtraLifeClick()
        {
        }

        public virtual void TrackRewardedAdExtraLifeDismiss()
        {
        }

        public virtual void TrackRewardedAdExtraLifeReward()
        {
        }

        public virtual void TrackInterstitialAdImpression(bool success)
        {
        }

        public virtual void TrackInterstitialAdClick(bool success)
        {
        }

        public virtual void TrackInterstitialAdDismiss(bool success)
        {
        }

        public virtual void TrackSettingsVibrationClick(string[] eventData)
        {
        }

        public virtual void TrackSettingsSoundClick(string[] eventData)
        {
        }

        public virtual void TrackSettingsGDPRClick(string[] eventData)
        {
        }

        public virtual void TrackBannerClick()
        {
        }
    }
}
