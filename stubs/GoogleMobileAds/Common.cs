// Stand-in for the Google Mobile Ads plugin's client interfaces, with the members the game calls.
namespace GoogleMobileAds.Common
{
    public interface IBannerClient { }

    public interface IInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd();
        void ShowInterstitial();
    }

    public interface IRewardBasedVideoAdClient { }
}
