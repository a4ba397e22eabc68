/*
 * Trigger handler whose effect depends on the tag of the object it sits on. Fill-up and finish
 * zones show the task bar while the player is inside, petrol pickups refill the fuel gauge, and
 * waypoints advance the WayPointManager route. On the player, it applies enemy damage in Police
 * mode. Start caches the scene managers at once but looks up EnemyPower only after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OnTrigger: MonoBehaviour
{
	GamePlayUi gpui;
	WayPointManager wpm;
	private GamePlayManager_PickUp gpm_PickUp;
	private GamePlayManager_Police gpm_Police;
	private GamePlayManager_Bus gpm_Bus;
	EnemyPower ep;
	public bool a;
	IEnumerator Start () {
		gpui = FindObjectOfType<GamePlayUi> ();
		wpm = FindObjectOfType<WayPointManager> ();
		gpm_PickUp = FindObjectOfType<GamePlayManager_PickUp> ();
		gpm_Police = FindObjectOfType<GamePlayManager_Police> ();
		gpm_Bus = FindObjectOfType<GamePlayManager_Bus> ();
		yield return new WaitForSeconds (.3f);
		ep = FindObjectOfType<EnemyPower> ();


	}


	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player" && this.gameObject.tag == "FillUp_Point") {
			gpui.TaskCompleteBAR.gameObject.SetActive (true);
		}

		if (col.gameObject.tag == "Player" && this.gameObject.tag == "Petrol") {
			if (Application.loadedLevelName == "PickUp_GamePlay") {
				// Adds half a tank; Image.fillAmount is clamped to 1. The pickup is then hidden so
				// it counts once.
				gpm_PickUp.WaterLevel.fillAmount = gpm_PickUp.WaterLevel.fillAmount + .5f;
				this.gameObject.SetActive (false);
			} else if (Application.loadedLevelName == "Bus_GamePlay") {
				gpm_Bus.WaterLevel.fillAmount = gpm_Bus.WaterLevel.fillAmount + .5f;
				this.gameObject.SetActive (false);
			}
		}

		if (col.gameObject.tag == "Player" && this.gameObject.tag == "Finish") {
			gpui.TaskCompleteBAR.gameObject.SetActive (true);
		}
		if (col.gameObject.transform.tag == "Player" && this.gameObject.tag == "Waypoint") {
			// Hides the reached waypoint and shows the next. Once past the last index, none is
			// shown.
			wpm.waypoints [wpm.waypointNumber].SetActive (false);
			wpm.waypointNumber++;
			if (wpm.waypointNumber < wpm.waypoints.Length) {
				wpm.waypoints [wpm.waypointNumber].SetActive (true);	
			}
		}

		if (col.gameObject.tag == "Enemy" && this.gameObject.tag == "Player" && a == false) {
			// The flag a blocks further hits for 2 seconds of scaled time, so one contact deals
			// DamageFactor only once.
			a = true;
			gpm_Police.EnemyPowerImage.fillAmount = gpm_Police.EnemyPowerImage.fillAmount - ep.DamageFactor;
			// Below 0.01 the enemy is beaten: its car controller is disabled, the bar is pinned at
			// 0.02 and the level is won.
			if (gpm_Police.EnemyPowerImage.fillAmount < .01f) {
				col.gameObject.GetComponent<RCC_CarControllerV3> ().enabled = false;
				gpm_Police.EnemyPowerImage.fillAmount = .02f;
				gpui.LevelComplete ();
			}

			yield return new WaitForSeconds (2);
			a = false;
		}

	}
	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Player") {
			gpui.TaskCompleteBAR.gameObject.SetActive (false);
		}
	}
}
