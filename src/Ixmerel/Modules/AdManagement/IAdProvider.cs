/*
 * Per-network ad backend contract, identified by a factory key string and initialized with
 * concrete AdSettings. It mirrors the manager's show and readiness calls but has no event
 * subscriptions.
 */
using System;

namespace Ixmerel.Modules.AdManagement
{
	public interface IAdProvider
	{
		void Initialize(AdSettings settings);
		String GetProviderFactoryKey();
		void ShowInterstitialAd();
		void ShowRewardedAd(string context);
		void ShowBannerAd();
		bool RewardedAdReadyToShow();
		bool InterstitialAdReadyToShow();
		void SetAdjustUserId(string adjustUserId);
	}
}
