// Stand-ins for the ad SDKs (Unity Ads, Heyzap, Chartboost, StartApp, Google Mobile Ads) and for
// the AdMob sample script GoogleMobileAdsDemoScript. No network: a load call readies one ad of its
// network and kind, a show call prints it and uses it up, and the ready checks report it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Ads
{
	static readonly HashSet<string> ready = new HashSet<string>();
	public static void Load(string ad) { ready.Add(ad); }
	public static bool Ready(string ad) { return ready.Contains(ad); }
	public static bool Show(string ad)
	{
		if (!ready.Remove(ad)) return false;
		Debug.Log("ad shown: " + ad);
		return true;
	}
	public static void Reset() { ready.Clear(); }
}

/// <summary>The AdMob sample script, on each scene's "Admob" object.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript instance;
	void Awake() { instance = this; }
	public void RequestBanner() { Ads.Load("AdMob banner"); }
	public void RequestInterstitial() { Ads.Load("AdMob interstitial"); }
	public void ShowInterstitial() { Ads.Show("AdMob interstitial"); }
	public void RequestRewardBasedVideo() { Ads.Load("AdMob rewarded video"); }
}

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public bool IsLoaded() { return Ads.Ready("AdMob rewarded video"); }
		public void Show() { Ads.Show("AdMob rewarded video"); }
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>The game's placements: "video" is the default one.</summary>
	public static class Advertisement
	{
		static readonly string[] placements = { "video", "rewardedVideo" };
		public static void Initialize(string gameId, bool testMode = false)
		{
			// Both placements are ready at once here; real Unity Ads fetches them over the
			// network, so IsReady can stay false for a while after Initialize.
			foreach (string placement in placements) Ads.Load("Unity Ads " + placement);
		}
		public static bool IsReady(string placementId = "video") { return Ads.Ready("Unity Ads " + placementId); }
		public static void Show() { Show("video", null); }
		public static void Show(string placementId, ShowOptions options)
		{
			// Only Finished is ever reported, and only when the placement was ready; real Unity
			// Ads also reports Skipped and Failed, which never reach the callback here.
			if (Ads.Show("Unity Ads " + placementId) && options != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) { }
	}

	public static class HZVideoAd
	{
		public static void Fetch() { Ads.Load("Heyzap video"); }
		public static bool IsAvailable() { return Ads.Ready("Heyzap video"); }
		public static void Show() { Ads.Show("Heyzap video"); }
	}

	public static class HZInterstitialAd
	{
		public static void Fetch() { Ads.Load("Heyzap interstitial"); }
		public static bool IsAvailable() { return Ads.Ready("Heyzap interstitial"); }
		public static void Show() { Ads.Show("Heyzap interstitial"); }
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { Default, HomeScreen }

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Ads.Load("Chartboost interstitial"); }
		public static bool hasInterstitial(CBLocation location) { return Ads.Ready("Chartboost interstitial"); }
		public static void showInterstitial(CBLocation location) { Ads.Show("Chartboost interstitial"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init() { }
		public static void loadAd() { Ads.Load("StartApp interstitial"); }
		public static void showAd() { Ads.Show("StartApp interstitial"); }
	}
}
