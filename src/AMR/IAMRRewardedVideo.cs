/*
 * Rewarded video contract: load per zone with a delegate, show with or without a tag, then
 * destroy.
 */
namespace AMR
{
	public interface IAMRRewardedVideo
	{
		void loadRewardedVideoForZoneId(string zoneId, AMRRewardedVideoViewDelegate delegateObject);
		void showRewardedVideo();
		void showRewardedVideo(string tag);
		void destroyRewardedVideo();
	}
}
