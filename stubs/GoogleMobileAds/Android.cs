// Stand-in for the Google Mobile Ads plugin's Android clients: they report what they are asked and
// show no ad.
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    public class BannerClient : IBannerClient { }

    public class InterstitialClient : IInterstitialClient
    {
        string adUnitId;

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd() => Debug.Log("AdMob: load interstitial " + adUnitId);

        public void ShowInterstitial() => Debug.Log("AdMob: show interstitial " + adUnitId);
    }

    public class RewardBasedVideoAdClient : IRewardBasedVideoAdClient { }
}
