// Stand-ins for the seven ad network plugins (RevMob, Chartboost, Upsight, AdColony, AppLovin,
// Leadbolt's AdController, Appnext). No ad network can be reached: each logs what it would show,
// naming the network and the id or placement it was handed, and keeps the caches the calls imply.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	readonly string appId;

	RevMob(string appId) => this.appId = appId;

	public static RevMob Start(Dictionary<string, string> appIds)
	{
		Debug.Log("RevMob started for app " + appIds["Android"]);
		return new RevMob(appIds["Android"]);
	}

	public void ShowFullscreen() => Debug.Log("RevMob shows a full-screen ad for app " + appId);
}

namespace Chartboost
{
	public static class CBBinding
	{
		static string appId;
		static readonly HashSet<string> cached = new HashSet<string>();

		public static void init(string appId, string appSignature) => CBBinding.appId = appId;

		public static void cacheInterstitial(string location)
		{
			if (appId != null)
				cached.Add(location ?? "Default");
		}

		public static bool hasCachedInterstitial(string location) => cached.Contains(location ?? "Default");

		public static void showInterstitial(string location)
		{
			if (cached.Remove(location ?? "Default"))
				Debug.Log("Chartboost shows an interstitial at " + (location ?? "Default") + " for app " + appId);
		}
	}
}

public static class Upsight
{
	static string token;

	public static void init(string appToken, string appSecret, object gcmProjectNumber) => token = appToken;

	public static void requestAppOpen() => Debug.Log("Upsight app open for token " + token);

	public static void sendContentRequest(string placement, bool showsOverlayImmediately, bool shouldAnimate, object dimensions) =>
		Debug.Log("Upsight shows placement " + placement + " for token " + token);
}

public static class AdColony
{
	static readonly List<string> zonesWithVideo = new List<string>();

	// One video per zone; nothing fetches another once it is shown.
	public static void Configure(string appVersion, string appId, params string[] zoneIds) => zonesWithVideo.AddRange(zoneIds);

	public static bool IsVideoAvailable() => zonesWithVideo.Count > 0;

	public static void ShowVideoAd()
	{
		if (zonesWithVideo.Count == 0)
			return;
		Debug.Log("AdColony shows a video in zone " + zonesWithVideo[0]);
		zonesWithVideo.RemoveAt(0);
	}
}

public static class AppLovin
{
	static bool initialized, loaded;

	public static void InitializeSdk() => initialized = true;

	public static void PreloadInterstitial() => loaded = initialized;

	public static void ShowInterstitial()
	{
		if (loaded)
			Debug.Log("AppLovin shows an interstitial");
		loaded = false;
	}
}

public static class AdController
{
	public const int TYPE_DISPLAY = 0;
	static string sectionId;

	public static void initAdWithSectionId(string sectionId, int type) => AdController.sectionId = sectionId;

	public static void loadAd() => Debug.Log("Leadbolt shows section " + sectionId);
}

public static class appnextAndroid
{
	public static void addMoreGamesLeft(string placementId) => Debug.Log("Appnext more-games button on the left for " + placementId);

	public static void addMoreGamesRight(string placementId) => Debug.Log("Appnext more-games button on the right for " + placementId);

	public static void showPopupInActivity(string placementId) => Debug.Log("Appnext shows a popup for " + placementId);
}
