/*
 * Checks the ad manager singleton against the logging ad network stubs, by capturing the console
 * and reading what each network logged. One test covers each direct show call and the random
 * choice at 100 percent. Another test covers the Chartboost path and its fallback to Upsight. The
 * last covers calls that must log nothing. All three share one AdManager instance, so a test that
 * changes adEnabled resets it before it ends.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static Engine;

public class AdManagerTests
{
	/// <summary>
	/// A single instance, so its flags persist from one test to the next.
	/// </summary>
	static readonly AdManager ads = AdManager.getInstance;

	/// <summary>
	/// Every show message in the stubs contains " shows ", but Appnext's more-games button messages
	/// do not, so buttons are not counted.
	/// </summary>
	static int Shown(Action action) => Regex.Matches(Log(action), " shows ").Count;

	[Fact]
	public void EachShowCall_ShowsItsNetworksAd_AndRandomOneShowsOne()
	{
		Assert.Same(ads, AdManager.getInstance);
		Assert.Equal("Upsight shows placement level_failed for token YOUR_UPSIGHT_ANDROID_APP_TOKEN", Log(() => ads.ShowPlayHavenPlacement("level_failed")).Trim());
		Assert.Equal("RevMob shows a full-screen ad for app YOUR_REVMOB_ANDROID_PLAY_APP_ID", Log(() => ads.ShowRevMobFullScreen()).Trim());
		Assert.Equal("Leadbolt shows section YOUR_LEADBOLT_ANDROID_SECTION_ID", Log(() => ads.ShowLeadboltFullScreen()).Trim());
		Assert.Equal("AppLovin shows an interstitial", Log(() => ads.ShowAppLovinFullScreen()).Trim());
		// A second AppLovin show passes only if another interstitial was preloaded, because the
		// stub clears its loaded flag after each show.
		Assert.Equal("AppLovin shows an interstitial", Log(() => ads.ShowAppLovinFullScreen()).Trim());
		Assert.Equal("Appnext shows a popup for YOUR_APPNEXT_ANDROID_LAUNCH_PLACEMENT_ID", Log(() => ads.ShowAppNextFullscreen()).Trim());
		// At 100 percent, each of the 20 calls must show exactly one ad.
		for (int i = 0; i < 20; i++)
			Assert.Equal(1, Shown(() => ads.ShowRandomOneAdFullScreen("game_launch", 100)));
	}

	[Fact]
	public void Chartboost_ShowsACachedInterstitialAndCachesAnother_WithoutOneFallsBackToUpsight()
	{
		// Caching Default first lets the show find it; the assert after it expects a fresh one to
		// be cached.
		Chartboost.CBBinding.cacheInterstitial(null);
		Assert.Equal("Chartboost shows an interstitial at Default for app YOUR_CHARTBOOST_ANDROID_APP_ID", Log(() => ads.ShowChartBoostFullScreen()).Trim());
		Assert.True(Chartboost.CBBinding.hasCachedInterstitial(null));

		// Taking the cached interstitial away makes the next call fall back to Upsight's
		// game_launch placement.
		Chartboost.CBBinding.showInterstitial(null);
		Assert.StartsWith("Upsight shows placement game_launch", Log(() => ads.ShowChartBoostFullScreen()).Trim());
	}

	[Fact]
	public void NothingIsShown_AtPercentageZero_OrWithAdsDisabled()
	{
		Assert.Equal(0, Shown(() => { ads.ShowRandomOneAdFullScreen("game_launch", 0); ads.ShowAppNextFullscreen(0); ads.ShowRevMobFullScreen(0); }));

		// Reset in finally so later tests, which share the instance, still have ads enabled.
		ads.adEnabled = false;
		try
		{
			// Nothing may be logged at all, not even a more-games button.
			Assert.Equal("", Log(() =>
			{
				ads.ShowRandomOneAdFullScreen(); ads.ShowPlayHavenPlacement("game_launch"); ads.ShowRevMobFullScreen();
				ads.ShowChartBoostFullScreen(); ads.ShowLeadboltFullScreen(); ads.ShowLeadboltWebBanner(); ads.ShowAppLovinFullScreen();
				ads.ShowAdColonyFullScreen(); ads.ShowAppNextMoreAppsButton(); ads.ShowAppNextFullscreen();
			}));
		}
		finally { ads.adEnabled = true; }
	}
}
