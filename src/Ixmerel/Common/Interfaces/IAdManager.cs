/*
 * Declares the ad module contract, an IModule configured by IAdSettings, along with the delegate
 * types its subscriptions take. For rewarded, interstitial and banner ads it groups a show action,
 * subscribe and unsubscribe methods taking those delegates, and Callback methods whose parameters
 * match the delegate signatures. Rewarded delegates and callbacks carry a string context, the same
 * type ShowRewardedAd takes. Interstitial and banner ones carry a bool success flag instead.
 */
namespace Ixmerel.Common.Interfaces
{
	public delegate void OnRewardedAdImpression(string context);
	public delegate void OnRewardedAdClicked(string context);
	public delegate void OnRewardedAdDismissed(string context);
	public delegate void OnRewardedAdRewarded(string context);
	public delegate void OnRewardedAdFinished(string context);
	/// <summary>
	/// These delegates receive only a success flag, so a handler gets no context string identifying
	/// the placement, unlike the rewarded delegates above.
	/// </summary>
	public delegate void OnInterstitialAdImpression(bool success);
	public delegate void OnInterstitialAdClicked(bool success);
	public delegate void OnInterstitialAdDismissed(bool success);
	public delegate void OnInterstitialAdFinished(bool success);
	public delegate void OnBannerAdClicked(bool success);
	public delegate void OnBannerAdFinished(bool success);

	public interface IAdManager : IModule<IAdSettings>
	{
		// Rewarded Ad - Actions and Callbacks
		void ShowRewardedAd(string context);
		/// <summary>
		/// Rewarded and interstitial ads each have a readiness check, but banners have none in this
		/// interface.
		/// </summary>
		bool RewardedAdReadyToShow();
		void SubscribeRewardedAdImpression(OnRewardedAdImpression callback);
		void SubscribeRewardedAdClicked(OnRewardedAdClicked callback);
		void SubscribeRewardedAdDismissed(OnRewardedAdDismissed callback);
		void SubscribeRewardedAdRewarded(OnRewardedAdRewarded callback);
		void UnsubscribeRewardedAdImpression(OnRewardedAdImpression callback);
		void UnsubscribeRewardedAdClicked(OnRewardedAdClicked callback);
		void UnsubscribeRewardedAdDismissed(OnRewardedAdDismissed callback);
		void UnsubscribeRewardedAdRewarded(OnRewardedAdRewarded callback);
		void CallbackRewardedAdImpression(string context);
		void CallbackRewardedAdClicked(string context);
		void CallbackRewardedAdDismissed(string context);
		void CallbackRewardedAdRewarded(string context);

		// Interstitial Ad - Actions and Callbacks
		void ShowInterstitialAd();
		bool InterstitialAdReadyToShow();
		void SubscribeInterstitialAdImpression(OnInterstitialAdImpression callback);
		void SubscribeInterstitialAdClicked(OnInterstitialAdClicked callback);
		void SubscribeInterstitialAdDismissed(OnInterstitialAdDismissed callback);
		void UnsubscribeInterstitialAdImpression(OnInterstitialAdImpression callback);
		void UnsubscribeInterstitialAdClicked(OnInterstitialAdClicked callback);
		void UnsubscribeInterstitialAdDismissed(OnInterstitialAdDismissed callback);
		void CallbackInterstitialAdImpression(bool success);
		void CallbackInterstitialAdClicked(bool success);
		void CallbackInterstitialAdDismissed(bool success);

		// Banner Ad - Actions and Callbacks
		void ShowBannerAd();
		/// <summary>
		/// Banner ads expose only a clicked subscription, with no impression or dismissal events.
		/// </summary>
		void SubscribeBannerAdClicked(OnBannerAdClicked callback);
		void UnsubscribeBannerAdClicked(OnBannerAdClicked callback);
		void CallbackBannerAdClicked(bool success);
		/// <summary>
		/// The Adjust user id setter is also declared on IAdProvider and sits outside the
		/// per-format groups.
		/// </summary>
		void SetAdjustUserId(string adjustUserId);
	}
}
