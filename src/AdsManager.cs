using System.Collections.Generic;
using System.IO;
using ChartboostSDK;
using GoogleMobileAds;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Ads, analytics and sharing for every screen, reached as getInstance.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager getInstance;

	public string admobInterstitialId;

	void Awake () {
		getInstance = this;
	}

	public void ShowChartboostInterstitial () {
		Chartboost.showInterstitial ("Default");
	}

	public void ShowAdmobInterstitial () {
		IInterstitialClient interstitial = GoogleMobileAdsClientFactory.BuildInterstitialClient ();
		interstitial.CreateInterstitialAd (admobInterstitialId);
		interstitial.LoadAd ();
		interstitial.ShowInterstitial ();
	}

	public void LogCustomEvent (string eventName, float value) {
		Analytics.CustomEvent (eventName, new Dictionary<string, object> { { "value", value } });
	}

	/// <summary>
	/// Captures the screen to an image and hands it to the phone's share sheet.
	/// </summary>
	public void ShareScreenshot () {
		string path = Path.Combine (Application.persistentDataPath, "screenshot.png");
		ScreenCapture.CaptureScreenshot (path);
		ShareSheet.ShareFile (path);
	}
}
