using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    // Factory to create GoogleMobileAds platform specific clients.
    class GoogleMobileAdsClientFactory
    {
        // Creates an instance of BannerClient.
        internal static IBannerClient BuildBannerClient()
        {
			// Every factory method returns the Android client, whatever platform the game runs on.
			return new GoogleMobileAds.Android.BannerClient();
        }

        // Creates an instance of InterstitialClient.
        internal static IInterstitialClient BuildInterstitialClient()
        {
            // Called by the interstitial wrapper; the returned client is the Android
            // implementation.
            return new GoogleMobileAds.Android.InterstitialClient();
        }

        // Creates an instance of RewardBasedVideoAdClient.
        internal static IRewardBasedVideoAdClient BuildRewardBasedVideoAdClient()
        {
			// Reward video uses the Android client as well.
			return new GoogleMobileAds.Android.RewardBasedVideoAdClient();
        }
    }
}
