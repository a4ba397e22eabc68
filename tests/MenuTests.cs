/*
 * Drives the splash, the main menu and their store, ad and link buttons, checking printed lines
 * and saved prefs. The managers are singletons that the base class clears on each Restart, while
 * prefs persist across it, so a purchase can be checked after a restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : PlayerTest {
	[Fact]
	public void SplashPlaysMusicThenOpensMainMenuKeepingOneSoundAndAdsManager () {
		Assert.Contains ("music starts", Output);
		Assert.Equal (1, PlayerPrefs.GetInt ("showAds"));
		// The main menu loads between 4.9 and 5.1 seconds after the splash starts.
		Assert.DoesNotContain ("MainMenu", Run ("wait 4.9"));
		Assert.Contains ("scene MainMenu loaded", Run ("wait 0.2"));
		SoundManager sound = SoundManager.instance;
		SceneManager.LoadScene ("SplashScene");
		// Reloading the splash must not start the music again or make a second SoundManager or
		// AdsManager.
		Assert.DoesNotContain ("music starts", Run (""));
		Assert.Same (sound, SoundManager.instance);
		Assert.Single (GameObject.all, go => go.name == "SoundManager");
		Assert.Single (GameObject.all, go => go.name == "AdsManager");
	}

	[Fact]
	public void MainMenuSeedsFirstRunAndEachButtonClicks () {
		Time.timeScale = 0.5f;
		Run ("wait 10.1");
		// The main menu resets a slowed time scale to 1 and seeds each level key to 1 on a first
		// run.
		Assert.Equal (1, Time.timeScale);
		foreach (string key in new [] { "LevelSelected", "LevelInfo_PickUp_Suv", "LevelInfo_FireBrigade", "LevelInfo_Police", "LevelInfo_Bus" }) {
			Assert.Equal (1, PlayerPrefs.GetInt (key));
		}
		string output = Run ("tap RateUs", "tap MoreGames", "tap NoAds", "tap Restore", "tap LeaderBoard", "tap RewardVideo", "tap Play");
		// Counts the ButtonClicked lines by splitting on them: seven taps give seven.
		Assert.Equal (7, output.Split ("sound ButtonClicked").Length - 1);
		Assert.Contains ("leaderboard: no player is signed in", output);
		Assert.Contains ("ads: reward video", output);
		Assert.Contains ("scene VehicleSelection loaded", output);
	}

	[Fact]
	public void RateUsOpensThePlatformsStorePage () {
		Run ("wait 5.1");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=" + Application.identifier, Run ("tap RateUs"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Contains ("open https://itunes.apple.com/us/app/id" + PluginManager.instance.iosRateusAppId, Run ("tap RateUs"));
	}

	[Fact]
	public void MoreGamesOpensTheFirstAccountOnAndNothingWithNone () {
		Run ("wait 5.1");
		PluginManager plugin = PluginManager.instance;
		Assert.Contains ("open " + plugin.quarevioAndroidMoreGamesUrl, Run ("tap MoreGames"));
		plugin.isOnValvivanQuarevioAccount = false;
		// With the first flag off, the bravovia account wins over melrofen, and its link depends
		// on the platform; with every flag off nothing opens.
		plugin.isOnBravoviaAccount = plugin.isOnMelrofenAccount = true;
		Assert.Contains ("open " + plugin.bravoviaDurAndroidMoreGamesUrl, Run ("tap MoreGames"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Contains ("open " + plugin.bravoviaDurUrl, Run ("tap MoreGames"));
		plugin.isOnBravoviaAccount = plugin.isOnMelrofenAccount = false;
		Assert.DoesNotContain ("open", Run ("tap MoreGames"));
	}

	[Fact]
	public void UnpaidStoreGrantsNothing () {
		Run ("wait 5.1");
		string output = Run ("tap NoAds", "tap Restore");
		Assert.Contains ("store: no_ads not paid", output);
		Assert.DoesNotContain ("banner", output);
		Assert.Equal (1, PlayerPrefs.GetInt ("showAds"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelInfo_Police"));
	}

	[Fact]
	public void PaidNoAdsStopsInterstitialsButNotRewardVideoAcrossRestarts () {
		Run ("wait 5.1");
		IAPManager.answerPaid = true;
		Assert.Contains ("ads: banner removed", Run ("tap NoAds"));
		Assert.Equal (0, PlayerPrefs.GetInt ("showAds"));
		Restart ();
		Run ("wait 5.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("showAds"));
		// showAds 0 survives the restart, so interstitials stay off while reward video still
		// plays.
		Assert.DoesNotContain ("interstitial", CaptureAds (2));
		Assert.Contains ("ads: reward video", Run ("tap RewardVideo"));
	}

	[Fact]
	public void PaidRestoreGrantsBothProducts () {
		Run ("wait 5.1");
		IAPManager.answerPaid = true;
		Run ("tap Restore");
		Assert.Equal (0, PlayerPrefs.GetInt ("showAds"));
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelInfo_Bus"));
	}

	[Fact]
	public void InterstitialsReachThePluginOnlyWhileShowAdsIsOne () {
		Run ("wait 5.1");
		Assert.Contains ("ads: interstitial for scene 3", CaptureAds (3));
		// Interstitials need showAds to be exactly 1; the value 2 blocks them too.
		PlayerPrefs.SetInt ("showAds", 2);
		Assert.DoesNotContain ("interstitial", CaptureAds (3));
	}

	/// <summary>
	/// Clears the output first so only this scene's ad call is returned.
	/// </summary>
	string CaptureAds (int sceneID) {
		Run ();
		AdsManager.instance.ShowThisSceneAds (sceneID);
		return Output;
	}
}
