/*
 * Checks the vehicle carousel and each mode's level screen, reading the carousel's live component
 * and the saved prefs. Selecting a vehicle saves its number and loads its mode's level screen,
 * which unlocks levels up to that mode's LevelInfo key.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : PlayerTest {
	VehicleSelection carousel { get { return Object.FindObjectOfType<VehicleSelection> (); } }

	[Fact]
	public void CarouselTweensFiftyAndWrapsBothWays () {
		PlayerPrefs.SetInt ("CoinsEarned", 120);
		Assert.Contains ("Coins: \"120\"", Run ("wait 5.1", "tap Play", "show"));
		// A Left tap tweens the row by 50 over 0.1 seconds linearly, so it is at 25 halfway and 50
		// at the end.
		Assert.Contains ("Vehicles: x 25", Run ("tap Left", "wait 0.05", "show"));
		Assert.Contains ("Vehicles: x 50", Run ("wait 0.05", "show"));
		// Two quick Lefts reach vehicle 4 at x 150; a further Left wraps to vehicle 1 at x 0, and
		// Right from 1 wraps back to 4.
		Run ("tap Left", "tap Left", "wait 0.1");
		Assert.Equal (4, carousel.vehicleNumber);
		Assert.Contains ("Vehicles: x 0", Run ("tap Left", "wait 0.1", "show"));
		Assert.Equal (1, carousel.vehicleNumber);
		Assert.Contains ("Vehicles: x 150", Run ("tap Right", "wait 0.1", "show"));
		Assert.Equal (4, carousel.vehicleNumber);
		Assert.Contains ("scene MainMenu loaded", Run ("tap Back"));
	}

	[Fact]
	public void UnlockAllUnpaidUnlocksNothing () {
		Assert.Contains ("store: buy unlock_all_levels", Run ("wait 5.1", "tap Play", "tap UnlockAll"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelInfo_Bus"));
	}

	[Theory]
	[InlineData (1, "PickUp", "LevelInfo_PickUp_Suv")]
	[InlineData (2, "FireBrigade", "LevelInfo_FireBrigade")]
	[InlineData (3, "Police", "LevelInfo_Police")]
	[InlineData (4, "Bus", "LevelInfo_Bus")]
	public void SelectOpensTheModesLevelScreenWhichUnlocksUpToItsOwnKey (int vehicle, string mode, string key) {
		Run ("wait 5.1", "tap Play");
		PlayerPrefs.SetInt (key, 3);
		for (int i = 1; i < vehicle; i++) {
			Run ("tap Left");
		}
		Assert.Contains ("scene " + mode + "_LevelSelection loaded", Run ("tap Select"));
		Assert.Equal (vehicle, PlayerPrefs.GetInt ("vehicleNumber"));
		// With the key at 3, level 4 is locked while level 3 opens and is saved as LevelSelected.
		Assert.Contains ("Level_4 is locked", Run ("tap Level_4"));
		Assert.Contains ("scene " + mode + "_GamePlay loaded", Run ("tap Level_3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelSelected"));
	}

	[Fact]
	public void LevelScreenClampsAtFiveBackShowsTheAdAndMusicFollowsTheScene () {
		PlayerPrefs.SetInt ("LevelInfo_PickUp_Suv", 6);
		Run ("wait 5.1", "tap Play", "tap Select");
		Assert.Equal (0.15f, SoundManager.instance.BgSound.volume);
		// A saved value of 6 is clamped to 5, unlocking every level; the music drops to 0.15 here
		// and returns to 1 on the carousel.
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelInfo_PickUp_Suv"));
		Assert.DoesNotContain ("locked", Run ("show"));
		string output = Run ("tap Back");
		Assert.Contains ("ads: interstitial for scene 4", output);
		Assert.Contains ("scene VehicleSelection loaded", output);
		Assert.Equal (1, SoundManager.instance.BgSound.volume);
	}
}
