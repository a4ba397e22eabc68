/*
 * Vehicle picker that slides the carousel with iTween, saves the chosen vehicleNumber in
 * PlayerPrefs and opens that vehicle's level-select scene. vehicleNumber moves in step with
 * carouselX, always equal to carouselX / 50 + 1, and both wrap at the ends. Start shows the saved
 * coin total.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Vehicle carousel. Four vehicles sit 50 local units apart, and carouselX runs over 0, 50, 100
/// and 150.
/// </summary>
public class VehicleSelection : MonoBehaviour {
	public GameObject VehicleObject, SelectBtn, loading;
	public Text CoinText,DronePrice;
	public bool SelectPressedbool;
	float carouselX = 0;
	public int vehicleNumber = 1;
	// Use this for initialization
	void Start () {
		CoinText.text = PlayerPrefs.GetInt ("CoinsEarned").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void RightPressed(){
		SoundManager.instance.OnButtonPressedSound();
		// Moving right steps back one slot. From slot 0 it wraps to the last one, vehicle 4 at
		// 150.
		if (carouselX > 0) {
			carouselX -= 50f;
			// Tweens only the local x, linearly over 0.1 s, toward the new carouselX.
			iTween.MoveTo (VehicleObject, iTween.Hash ("x", carouselX, "easetype", iTween.EaseType.linear, "time", .1f, "islocal", true));
			vehicleNumber -= 1;
		} else {
			vehicleNumber = 4;
			carouselX = 150;
			iTween.MoveTo (VehicleObject, iTween.Hash ("x", carouselX, "easetype", iTween.EaseType.linear, "time", .1f, "islocal", true));
		}
	}
	public void LeftPressed(){
		SoundManager.instance.OnButtonPressedSound();
		// Moving left steps forward one slot. From 150 it wraps to vehicle 1 at 0.
		if (carouselX < 150) {
			carouselX += 50f;
			iTween.MoveTo (VehicleObject, iTween.Hash ("x", carouselX, "easetype", iTween.EaseType.linear, "time", .1f, "islocal", true));
			vehicleNumber += 1;

		} else {
			vehicleNumber = 1;
			carouselX = 0;
			iTween.MoveTo (VehicleObject, iTween.Hash ("x", carouselX, "easetype", iTween.EaseType.linear, "time", .1f, "islocal", true));
		}
	}
	public void SelectPressed(){
		SoundManager.instance.OnButtonPressedSound();
		PlayerPrefs.SetInt ("vehicleNumber", vehicleNumber);
		loading.SetActive (true);
		// 1 is PickUp, 2 FireBrigade, 3 Police and 4 Bus. The number is saved under
		// "vehicleNumber" before the load.
		if (vehicleNumber == 1) {
			SceneManager.LoadScene ("PickUp_LevelSelection");
		}
		if (vehicleNumber == 2) {
			SceneManager.LoadScene ("FireBrigade_LevelSelection");
		}
		if (vehicleNumber == 3) {
			SceneManager.LoadScene ("Police_LevelSelection");
		}
		if (vehicleNumber == 4) {
			SceneManager.LoadScene ("Bus_LevelSelection");
		}
	}
	public void BackBtnPressed(){
		SoundManager.instance.OnButtonPressedSound ();
		SceneManager.LoadScene ("MainMenu");
	}
	public void UnlockAllLevels(){
		SoundManager.instance.OnButtonPressedSound ();
		// Buys non-consumable slot 1. MainMenuManager.NoAds buys slot 0.
		IAPManager.instance.BuyThisProduct (IAPManager.instance.nonConsumableProduct[1]);
	}
}
