/*
 * Supplies the app id, the per-format ad unit ids and a test device id, all as strings.
 */
namespace Ixmerel.Common.Interfaces
{
	public interface IAdSettings
	{
		string GetAppID();
		string GetInterstitialAdID();
		string GetRewardedAdID();
		string GetBannerAdID();
		string GetTestDeviceID();
	}
}
