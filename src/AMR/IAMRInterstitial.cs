/*
 * Interstitial ad contract: load for a zone with a delegate, show with or without a tag, then
 * destroy.
 */
namespace AMR
{
    public interface IAMRInterstitial
    {
        void loadInterstitialForZoneId(string zoneId, AMRInterstitialViewDelegate delegateObject);
        void showInterstitial();
        void showInterstitial(string tag);
        void destroyInterstitial();
    }
}
