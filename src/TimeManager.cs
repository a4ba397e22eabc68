/*
 * Countdown timer for the gameplay HUD that fails the level when it runs out. Start picks the
 * duration from LevelSelected for the FireBrigade and Police scenes; other scenes keep their
 * serialized values. Start also writes the first display. Update then calls GameTimer every frame
 * until the flag a is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
	GamePlayUi gp_ui;
	GamePlayManager_FireBrigade gpm_Fire;
	public int Minute;
	public float Seconds = 59;
	public bool a,TimerBool;
	private IEnumerator Start(){
		gp_ui = FindObjectOfType<GamePlayUi>();
		gpm_Fire = FindObjectOfType<GamePlayManager_FireBrigade>();
		if (Application.loadedLevelName == "FireBrigade_GamePlay") { 
			if (PlayerPrefs.GetInt ("LevelSelected") == 1) {
				Minute = 1;
				Seconds = 40;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 2) {
				Minute = 1;
				Seconds = 59;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 3) {
				Minute = 1;
				Seconds = 59;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 4) {
				Minute = 2;
				Seconds = 25;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 5) {
				Minute = 2;
				Seconds = 40;
			}
		}
		if (Application.loadedLevelName == "Police_GamePlay") { 
			if (PlayerPrefs.GetInt ("LevelSelected") == 1) {
				Minute = 1;
				Seconds = 40;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 2) {
				Minute = 1;
				Seconds = 59;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 3) {
				Minute = 2;
				Seconds = 20;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 4) {
				Minute = 2;
				Seconds = 40;
			}
			if (PlayerPrefs.GetInt ("LevelSelected") == 5) {
				Minute = 2;
				Seconds = 59;
			}
		}
		gp_ui.TimerText.text = "0" + Minute + " : " + Seconds.ToString ("F0");
		yield return new WaitForSeconds(1);
	}

	void Update () {
		if (a == false) {
			GameTimer ();
		}
	}
	public void GameTimer(){
		Seconds -= Time.deltaTime;
		// Borrows a minute when the seconds run out. For example, Minute 1, Seconds 0.01 and a
		// 0.02 s frame give -0.01, so Minute becomes 0 and Seconds 59.
		if (Seconds <= 0 & Minute > 0) {
			Minute -= 1;
			Seconds = 59;
		} else if (Seconds == 0 && Minute > 0) {
			Seconds = 59;
		} else if (Seconds < 0 && Minute == 0 && a == false) {
			a = true;
			gp_ui.LevelFail ();
		}
		// Pads single digits, so Minute 1 with Seconds 7.3 shows "01 : 07".
		if (Seconds < 10) {
			gp_ui.TimerText.text = "0" + Minute + " : 0" + Seconds.ToString ("F0");
		} else {
			gp_ui.TimerText.text = "0" + Minute + " : " + Seconds.ToString ("F0");
		}
	}
}
