/*
 * Drives the in-level HUD for the PickUp, Bus, Police and FireBrigade gameplay scenes: objective
 * popup, pause, restart, next, home and the delayed win and fail screens. Pause and result screens
 * nearly freeze play with a tiny Time.timeScale, and Restart, Home and Resume set it back to 1.
 * OnTrigger, WaterCollision and TimeManager call LevelComplete and LevelFail, which share one
 * latch so only the first result of a level counts. Progress lives in PlayerPrefs: "LevelSelected"
 * is the level being played, and each vehicle has one "LevelInfo_" key holding its highest
 * unlocked level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Advertisements;


public class GamePlayUi : MonoBehaviour
{
	/// <summary>
	/// Each lookup is null in scenes without that manager. The scene-name checks below touch only
	/// the manager that belongs to the loaded scene.
	/// </summary>
	private GamePlayManager_PickUp gpm_PickUp;
	private GamePlayManager_Bus gpm_Bus;
	private GamePlayManager_Police gpm_Police;
	void Start (){
		gpm_PickUp = FindObjectOfType<GamePlayManager_PickUp>();
		gpm_Bus = FindObjectOfType<GamePlayManager_Bus>();
		gpm_Police = FindObjectOfType<GamePlayManager_Police>();
		ObjectiveImage.gameObject.SetActive (true);
		ObjectiveText.text = ObjectiveTexts [0];
		// The level starts nearly frozen behind the objective popup. OkPressed restores normal
		// speed.
		Time.timeScale = 0.000001f;
	}
	public Button FillUp_Button;
	public Image PauseImage, LevelCompleteImage, LevelFailImage,ObjectiveImage, loadingImage,TaskCompleteBAR, FillUp_Image;
	public Text ObjectiveText, TimerText,HitCount;
	public string[] ObjectiveTexts;
	public bool UpdateStopperBool_1,UpdateStopperBool_2;
	/// <summary>
	/// Latch shared by LevelComplete and LevelFail. Whichever runs first clears it, and the other
	/// then does nothing for the rest of the scene.
	/// </summary>
	private bool noResultYet = true;
	public Image TimerImage;
	void Update (){
	}
	public void PausePressed(){
		SoundManager.instance.OnButtonPressedSound ();
		// Pause requests ad slot 3. HomePressed uses 1 and both result screens use 2.
		AdsManager.instance.ShowThisSceneAds (3);
		Time.timeScale = 0.00001f;
		PauseImage.gameObject.SetActive (true);
		// The PickUp, Bus and Police gauges drain every frame while shown, so pause hides them.
		// The Police gauge shows again only once the tank is filled.
		if (Application.loadedLevelName == "PickUp_GamePlay") {
			gpm_PickUp.WaterLevel.gameObject.SetActive (false);
		}
		if (Application.loadedLevelName == "Bus_GamePlay") {
			gpm_Bus.WaterLevel.gameObject.SetActive (false);
		}
		if (Application.loadedLevelName == "Police_GamePlay") {
			gpm_Police.WaterLevel.gameObject.SetActive (false);
		}
	}
	public GameObject RccControls;
	public void ResumePressed(){
		SoundManager.instance.OnButtonPressedSound ();
		Time.timeScale = 1;
		PauseImage.gameObject.SetActive (false);
		if (Application.loadedLevelName == "PickUp_GamePlay") {
			gpm_PickUp.WaterLevel.gameObject.SetActive (true);
		}
		if (Application.loadedLevelName == "Bus_GamePlay") {
			gpm_Bus.WaterLevel.gameObject.SetActive (true);
		}
		if (Application.loadedLevelName == "Police_GamePlay") {
			gpm_Police.WaterLevel.gameObject.SetActive (gpm_Police.fillUpCompleted);
		}
	}
	public void RestartPressed(){
		SoundManager.instance.OnButtonPressedSound ();
		loadingImage.gameObject.SetActive (true);
		Time.timeScale = 1;
		// Reloading the current scene by name rebuilds the level with the same LevelSelected.
		SceneManager.LoadScene (Application.loadedLevelName);
	}
	public void NextPressed(){
		SoundManager.instance.OnButtonPressedSound ();
		loadingImage.gameObject.SetActive (true);
		// The stored level is advanced before choosing where to go. For example, finishing level 5
		// makes it 6, which is clamped back to 5 and sends the player to MainMenu. Finishing level
		// 2 makes it 3 and reloads the same gameplay scene, which then plays level 3.
		PlayerPrefs.SetInt ("LevelSelected", PlayerPrefs.GetInt ("LevelSelected") + 1);
		if (PlayerPrefs.GetInt ("LevelSelected") > 5) {
			PlayerPrefs.SetInt("LevelSelected",5);
			SceneManager.LoadScene ("MainMenu");
		} else {
			if (Application.loadedLevelName == "FireBrigade_GamePlay") {
				SceneManager.LoadScene ("FireBrigade_GamePlay");
			}
			if (Application.loadedLevelName == "PickUp_GamePlay") {
				SceneManager.LoadScene ("PickUp_GamePlay");
			}
			if (Application.loadedLevelName == "Police_GamePlay") {
				SceneManager.LoadScene ("Police_GamePlay");
			}
			if (Application.loadedLevelName == "Bus_GamePlay") {
				SceneManager.LoadScene ("Bus_GamePlay");
			}
		}
	}
	public void HomePressed(){
		Time.timeScale = 1;
		AdsManager.instance.ShowThisSceneAds (1);
		SoundManager.instance.OnButtonPressedSound ();
		loadingImage.gameObject.SetActive (true);
		SceneManager.LoadScene ("MainMenu");
	}
	public void OkPressed(){
		SoundManager.instance.OnButtonPressedSound ();
		Time.timeScale = 1;
		ObjectiveImage.gameObject.SetActive (false);
		// Only the PickUp and Bus gauges are shown here. The Police gauge is not touched by this
		// handler.
		if (Application.loadedLevelName == "PickUp_GamePlay") {
			gpm_PickUp.WaterLevel.gameObject.SetActive (true);
		}
		if (Application.loadedLevelName == "Bus_GamePlay") {
			gpm_Bus.WaterLevel.gameObject.SetActive (true);
		}
	}
	public void LevelComplete(){
		if (noResultYet == true) {
			noResultYet = false;
			SoundManager.instance.OnLevelComplete ();
			if (Application.loadedLevelName == "FireBrigade_GamePlay") {
				// Unlocks the next level only when the level just won is the highest unlocked one.
				// With LevelInfo_Bus at 3, winning level 3 raises it to 4, while replaying level 2
				// leaves it at 3.
				if (PlayerPrefs.GetInt ("LevelSelected") == PlayerPrefs.GetInt ("LevelInfo_FireBrigade")) {
					PlayerPrefs.SetInt ("LevelInfo_FireBrigade", PlayerPrefs.GetInt ("LevelInfo_FireBrigade") + 1);
				}
			}
			if (Application.loadedLevelName == "PickUp_GamePlay") {
				if (PlayerPrefs.GetInt ("LevelSelected") == PlayerPrefs.GetInt ("LevelInfo_PickUp_Suv")) {
					PlayerPrefs.SetInt ("LevelInfo_PickUp_Suv", PlayerPrefs.GetInt ("LevelInfo_PickUp_Suv") + 1);
				}
			}
			if (Application.loadedLevelName == "Bus_GamePlay") {
				if (PlayerPrefs.GetInt ("LevelSelected") == PlayerPrefs.GetInt ("LevelInfo_Bus")) {
					PlayerPrefs.SetInt ("LevelInfo_Bus", PlayerPrefs.GetInt ("LevelInfo_Bus") + 1);
				}
			}
			if (Application.loadedLevelName == "Police_GamePlay") {
				if (PlayerPrefs.GetInt ("LevelSelected") == PlayerPrefs.GetInt ("LevelInfo_Police")) {
					PlayerPrefs.SetInt ("LevelInfo_Police", PlayerPrefs.GetInt ("LevelInfo_Police") + 1);
				}
			}
			// Invoke counts scaled time, so at normal speed the result screen appears 2 seconds
			// after the sound.
			Invoke ("LevelCompletedInvoke",2);
		}
	}
	public void LevelCompletedInvoke(){
		LevelCompleteImage.gameObject.SetActive (true);
		// Freezing happens only after the screen is shown, so the 2-second delay runs at full
		// speed.
		Time.timeScale = 0.000001f;
		AdsManager.instance.ShowThisSceneAds (2);
	}
	public void LevelFail(){
		if (noResultYet == true) {
			noResultYet = false;
			SoundManager.instance.OnLevelFail ();
			Invoke ("LevelFailedInvoke",2);
		}
	}
	public void LevelFailedInvoke(){
		// Same delayed screen flow as a win, with no change to progress.
		LevelFailImage.gameObject.SetActive (true);
		AdsManager.instance.ShowThisSceneAds (2);
		Time.timeScale = 0.00001f;
	}
	public void FillUpButtnPressed(){
		// Tracks whether the fill-up button is held: true from press until release.
		UpdateStopperBool_1 = true;
	}
	public void FillUpButtonReleased(){
		UpdateStopperBool_1 = false;
	}
}
