/*
 * Checks the main menu pieces: the single loading overlay, the play button and the menu's ads. One
 * overlay is created for the whole class, so every test that shows it ends by running a frame to
 * hide it again. Loads are checked through the stub's log lines, which finish inside the call, and
 * ads are counted by their " shows " lines.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Engine;

public class MenuTests
{
	// The overlay is one for the whole run, as in the game.
	static readonly LoadingScreen overlay = Add<LoadingScreen>();

	/// <summary>
	/// Shown means both the text and the texture components are enabled.
	/// </summary>
	static bool OverlayShows() => overlay.guiText.enabled && overlay.guiTexture.enabled;

	[Fact]
	public void LoadingScreen_MakesOneOverlay_ASecondDestroysItself()
	{
		// Awake set the text, and the overlay starts hidden.
		Assert.Equal("Loading please wait...", overlay.guiText.text);
		Assert.False(OverlayShows());

		// A second LoadingScreen destroys its own object and keeps the first one.
		LoadingScreen second = Add<LoadingScreen>();

		Assert.False(second.gameObject);
		Assert.True(overlay.gameObject);
	}

	[Fact]
	public void LoadingScreen_LoadLevel_ShowsTheOverlayHidesTaggedObjectsAndUpdateHidesIt()
	{
		GameObject hidden = Object("hidden", "HideOnLoad");
		// A load logs, shows the overlay and deactivates objects tagged HideOnLoad.
		Assert.Equal("LoadLevel 1", Log(() => LoadingScreen.LoadLevel(1)).Trim());
		Assert.True(OverlayShows());
		Assert.False(hidden.activeInHierarchy);
		// One Update hides the overlay again, since the stub's loads finish inside the call.
		Frame(overlay);
		Assert.False(OverlayShows());

		// SendMessage chooses the overload by argument type, so both a name and an index load.
		Assert.Equal("LoadLevel Car", Log(() => overlay.gameObject.SendMessage("LoadLevelBroadcast", "Car")).Trim());
		Assert.True(OverlayShows());
		Assert.Equal("LoadLevel 2", Log(() => overlay.gameObject.SendMessage("LoadLevelBroadcast", 2)).Trim());
		// Hides the overlay so later tests start with it hidden.
		Frame(overlay);
	}

	[Fact]
	public void LoadingScreen_ShowRandomAd_ShowsAnAdSomeOfTheTimes()
	{
		// Out of 50 calls, some but not all show an ad.
		int shown = Regex.Matches(Log(() => { for (int i = 0; i < 50; i++) overlay.ShowRandomAd(); }), " shows ").Count;

		Assert.InRange(shown, 1, 49);
	}

	[Fact]
	public void LoadSceneAsync_OnClick_ShowsTheOverlayAndLoadsTheLevel()
	{
		LoadSceneAsync play = Add<LoadSceneAsync>();
		play.levelName = "Car";

		Assert.Equal("LoadLevel Car", Log(() => play.gameObject.SendMessage("OnClick")).Trim());
		Assert.True(OverlayShows());
		Frame(overlay);
	}

	[Fact]
	public void MainMenuManager_Start_ShowsBannerMoreAppsButtonAndLaunchAd_ButNoButtonOnAmazon()
	{
		MainMenuManager menu = Add<MainMenuManager>();

		string log = Log(() => menu.gameObject.SendMessage("Start"));
		Assert.Contains("Leadbolt shows section YOUR_LEADBOLT_ANDROID_WEB_BANNER_SECTION_ID", log);
		Assert.Contains("Appnext more-games button on the right for YOUR_APPNEXT_ANDROID_MORE_APPS_PLACEMENT_ID", log);
		// Two ads are shown at launch: the Leadbolt banner and one more.
		Assert.Equal(2, Regex.Matches(log, " shows ").Count);

		// The Amazon flag drops only the more-games button, and it is reset at once for later
		// tests.
		AdManager.getInstance.isAmazonVersion = true;
		log = Log(() => menu.gameObject.SendMessage("Start"));
		AdManager.getInstance.isAmazonVersion = false;
		Assert.DoesNotContain("more-games", log);
		Assert.Equal(2, Regex.Matches(log, " shows ").Count);
	}

	[Fact]
	public void MainMenuManager_ShowMoreGames_ShowsAnAdColonyVideoElseChartboost()
	{
		while (AdColony.IsVideoAvailable()) AdColony.ShowVideoAd();
		// After the queue is drained, one zone leaves exactly one video: the first call plays it,
		// and the second, with none left, uses the cached Chartboost interstitial.
		AdColony.Configure("1.0", "app", "zone");
		Chartboost.CBBinding.cacheInterstitial(null);
		MainMenuManager menu = Add<MainMenuManager>();

		Assert.Equal("AdColony shows a video in zone zone", Log(() => menu.ShowMoreGames()).Trim());
		Assert.StartsWith("Chartboost shows an interstitial", Log(() => menu.ShowMoreGames()).Trim());
	}
}
