/*
 * Plays each vehicle mode with typed lines and checks the results through printed output, saved
 * prefs and live scene objects. Level walks from the main menu to a chosen level, fillUp repeats a
 * level's shared opening, and Find reaches the live managers so fill amounts can be read. Each
 * test starts from the base class's fresh start with deleted prefs.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class GamePlayTests : PlayerTest {
	const int PickUp = 1, FireBrigade = 2, Police = 3, Bus = 4;
	/// <summary>
	/// Taps Ok, drives through the waypoint into the fill-up point, waits 2.1 seconds, presses
	/// FillUp and holds 3.2 seconds; after it the tests expect the meter at 1.
	/// </summary>
	static readonly string[] fillUp = { "tap Ok", "enter Waypoint", "enter FillUp_Point", "wait 2.1", "press FillUp", "wait 3.2" };

	/// <summary>From the main menu to the level of the vehicle's mode, through the carousel and level screen.</summary>
	void Level (int vehicle, int level = 1) {
		// The main menu opens between 4.9 and 5.1 seconds, so 5.1 clears the splash; each Left tap
		// steps the carousel one vehicle, so vehicle 4 takes three taps.
		Run ("wait 5.1", "tap Play");
		for (int i = 1; i < vehicle; i++) {
			Run ("tap Left");
		}
		Run ("tap Select", "tap Level_" + level);
	}

	static T Find<T> () where T : Object {
		return Object.FindObjectOfType<T> ();
	}

	[Fact]
	public void PickUpLevelPlaysFromOkToLevelComplete () {
		Level (PickUp);
		Assert.Contains ("time scale 1E-06", Run ("show"));
		Assert.Contains ("ObjectiveText", Output);
		Run (fillUp);
		Assert.Equal (1, Find<GamePlayManager_PickUp> ().WaterLevel.fillAmount, 2);
		Assert.Contains ("RccControls", Run ("show"));
		// Completing level 1 raises the saved level from 1 to 2, but the result panel and its
		// interstitial appear only after a further 2.1 seconds.
		Assert.Contains ("sound LevelComplete", Run ("enter Finish", "wait 2.1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelInfo_PickUp_Suv"));
		Assert.DoesNotContain ("LevelComplete", Run ("show"));
		string output = Run ("wait 2.1", "show");
		Assert.Contains ("ads: interstitial for scene 2", output);
		Assert.Contains ("  LevelComplete\n    Next", output);
	}

	[Fact]
	public void PickUpFuelDrainsFasterWhileRacingTakesPetrolOnceAndFailsWhenEmpty () {
		Level (PickUp);
		Run (fillUp);
		Image fuel = Find<GamePlayManager_PickUp> ().WaterLevel;
		Run ("wait 1");
		// Idle drain over one second gives 1 - 60 * 0.0002 = 0.988; ten seconds of racing bring it
		// to 0.388, about 0.06 a second, and one Petrol adds 0.5 to reach 0.888.
		Assert.Equal (1 - 60 * 0.0002f, fuel.fillAmount, 3);
		Run ("press Race", "wait 10");
		Assert.Equal (0.388f, fuel.fillAmount, 2);
		Run ("enter Petrol");
		Assert.Equal (0.888f, fuel.fillAmount, 2);
		Assert.Contains ("Petrol is not shown", Run ("enter Petrol"));
		// At about 0.06 a second, 0.888 lasts roughly 14.8 seconds, so the fail falls between 14.5
		// and 15.
		Assert.DoesNotContain ("LevelFail", Run ("wait 14.5"));
		Assert.Contains ("sound LevelFail", Run ("wait 0.5"));
		Assert.Contains ("  LevelFail\n    Restart", Run ("wait 2.1", "show"));
	}

	[Fact]
	public void BusPicksUpThePassengerAtTheStopThenFinishes () {
		Level (Bus);
		Run (fillUp);
		Assert.Contains ("Passenger plays walking_Cr", Run ("enter BusStop", "wait 2.1"));
		Assert.False (Find<GamePlayUi> ().RccControls.activeSelf);
		Run ("wait 4");
		Assert.Null (GameObject.Find ("Passenger"));
		Assert.True (Find<GamePlayUi> ().RccControls.activeSelf);
		Assert.Contains ("sound LevelComplete", Run ("enter Finish", "wait 2.1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelInfo_Bus"));
	}

	[Fact]
	public void FireBrigadeWaterPutsOutTheFire () {
		Level (FireBrigade);
		Assert.Contains ("Timer: \"01 : 40\"", Run ("show"));
		Run (fillUp);
		// Without the water button held the hits do nothing; with it, 31 hits leave the fire and
		// the 32nd puts it out.
		Assert.Contains ("no water plays on Fire", Run ("hit Fire 40"));
		Run ("press WaterBtn", "hit Fire 31");
		Assert.NotNull (GameObject.Find ("Fire"));
		Assert.Contains ("sound LevelComplete", Run ("hit Fire"));
		Assert.Null (GameObject.Find ("Fire"));
		Run ("wait 1", "release WaterBtn");
		Image water = Find<GamePlayManager_FireBrigade> ().WaterLevel;
		// One held second costs 0.06, and after release the level stays at 0.94.
		Assert.Equal (0.94f, water.fillAmount, 3);
		Assert.False (Find<GamePlayManager_FireBrigade> ().WaterParticle.isPlaying);
		Run ("wait 1");
		Assert.Equal (0.94f, water.fillAmount, 3);
	}

	[Fact]
	public void FireBrigadeFailsWhenTheWaterRunsOut () {
		Level (FireBrigade);
		Run (fillUp);
		// At 0.06 a second a full tank lasts about 16.7 seconds, between the two checks.
		Assert.DoesNotContain ("LevelFail", Run ("press WaterBtn", "wait 16.4"));
		Assert.Contains ("sound LevelFail", Run ("wait 0.2"));
	}

	[Fact]
	public void PoliceRamsTheEnemyAtMostOnceInTwoSecondsUntilItStops () {
		Level (Police);
		Run (fillUp);
		Image power = Find<GamePlayManager_Police> ().EnemyPowerImage;
		// Two rams in a row count once, taking power from 1 to 0.75; each ram after a two-second
		// wait takes 0.25 more, so the fourth counted ram reaches zero.
		Run ("enter Enemy", "enter Enemy");
		Assert.Equal (0.75f, power.fillAmount);
		Run ("wait 2", "enter Enemy", "wait 2", "enter Enemy", "wait 2");
		Assert.Equal (0.25f, power.fillAmount);
		Assert.Contains ("sound LevelComplete", Run ("enter Enemy"));
		Assert.Contains ("Enemy: stopped", Run ("show"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelInfo_Police"));
	}

	[Fact]
	public void PoliceCountdownFromItsLevelTimeFailsTheLevel () {
		Level (Police);
		Assert.Contains ("Timer: \"01 : 40\"", Run ("show"));
		// 40.2 seconds after Ok, 100 minus 40.2 shows as 59 whole seconds; the fail lands between
		// 98.7 and 99.7 seconds after Ok.
		Assert.Contains ("Timer: \"00 : 59\"", Run ("tap Ok", "wait 40.2", "show"));
		Assert.DoesNotContain ("LevelFail", Run ("wait 58.5"));
		Assert.Contains ("sound LevelFail", Run ("wait 1"));
	}

	[Fact]
	public void TaskBarHidesWhenTheCarLeavesBeforeItsEvent () {
		Level (PickUp);
		Run ("tap Ok", "enter Waypoint", "enter FillUp_Point", "wait 1", "exit FillUp_Point", "wait 2");
		Assert.DoesNotContain ("TaskCompleteBar", Run ("show"));
		Assert.DoesNotContain ("FillUpMeter", Output);
	}

	[Fact]
	public void PauseResumeRestartAndHome () {
		Level (Bus);
		Run ("tap Ok", "wait 0.5");
		// Pausing shows the scene-3 interstitial, drops time to 1E-05 and hides the fuel; Resume
		// restores a scale of exactly 1.
		string output = Run ("tap PauseBtn", "show");
		Assert.Contains ("ads: interstitial for scene 3", output);
		Assert.Contains ("time scale 1E-05", output);
		Assert.DoesNotContain ("Fuel", output);
		Assert.Contains ("Fuel", Run ("tap Resume", "show"));
		Assert.Contains ("time scale 1\n", Output);
		Assert.Contains ("scene Bus_GamePlay loaded", Run ("tap PauseBtn", "tap Restart"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelSelected"));
		output = Run ("tap Ok", "tap PauseBtn", "tap Home");
		Assert.Contains ("ads: interstitial for scene 1", output);
		Assert.Contains ("scene MainMenu loaded", output);
	}

	[Fact]
	public void PolicePauseHoldsTheFuelAndResumeShowsItOnlyOnceFilled () {
		Level (Police);
		Assert.DoesNotContain ("Fuel", Run ("tap Ok", "tap PauseBtn", "tap Resume", "show"));
		// Ok was tapped above, so the slice skips it; 90 paused seconds bring no fail, and Resume
		// shows the fuel full.
		Run (fillUp[1..]);
		Assert.DoesNotContain ("LevelFail", Run ("tap PauseBtn", "wait 90"));
		Assert.Contains ("Fuel: fill 1\n", Run ("tap Resume", "show"));
	}

	[Fact]
	public void ResultActsOnceAndUnlocksOnlyFromTheHighestLevel () {
		// Saved level 3 is above the played level 1, so completing it leaves 3; the extra result
		// calls must add no second sound.
		PlayerPrefs.SetInt ("LevelInfo_PickUp_Suv", 3);
		Level (PickUp);
		GamePlayUi ui = Find<GamePlayUi> ();
		Run ("tap Ok");
		Run ();
		ui.LevelComplete ();
		ui.LevelFail ();
		ui.LevelComplete ();
		Assert.Equal ("sound LevelComplete", Output.Trim ());
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelInfo_PickUp_Suv"));
		Assert.DoesNotContain ("LevelFail", Run ("wait 2.1", "show"));
		Assert.Contains ("scene PickUp_GamePlay loaded", Run ("tap Next"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelSelected"));
	}

	[Fact]
	public void NextPastTheFifthLevelGoesToTheMainMenu () {
		PlayerPrefs.SetInt ("LevelInfo_Police", 5);
		Level (Police, 5);
		Run ("tap Ok");
		Find<GamePlayUi> ().LevelComplete ();
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelInfo_Police"));
		Assert.Contains ("scene MainMenu loaded", Run ("wait 2.1", "tap Next"));
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelSelected"));
	}

	[Fact]
	public void TimedObjectDestructorDestroysItsObjectAfterTheTimeOut () {
		GameObject kept = new GameObject ("Kept"), parent = new GameObject ("Parent");
		kept.transform.SetParent (parent.transform);
		parent.AddComponent<TimedObjectDestructor> ();
		GameObject freed = new GameObject ("Freed"), other = new GameObject ("Other");
		freed.transform.SetParent (other.transform);
		TimedObjectDestructor detaching = other.AddComponent<TimedObjectDestructor> ();
		// The detach flag is private, so reflection sets it; then the child Freed outlives Other,
		// and the timeout falls between 0.9 and 1.1 seconds.
		typeof (TimedObjectDestructor).GetField ("m_DetachChildren", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (detaching, true);
		Run ("wait 0.9");
		Assert.NotNull (GameObject.Find ("Kept"));
		Run ("wait 0.2");
		Assert.Null (GameObject.Find ("Parent"));
		Assert.Null (GameObject.Find ("Kept"));
		Assert.Null (GameObject.Find ("Other"));
		Assert.NotNull (GameObject.Find ("Freed"));
	}
}
