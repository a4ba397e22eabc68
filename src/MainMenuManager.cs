/*
 * Holds the main-menu button handlers and does first-run setup of the progress keys in
 * PlayerPrefs. Start turns a zero or missing "LevelSelected" and each vehicle's "LevelInfo_" key
 * into 1, so a fresh install has level 1 selected and unlocked. The other handlers play the click
 * sound and forward to AdsManager, IAPManager, PluginManager or KTGameCenter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The menu can be reached from a screen left with a tiny timeScale, such as NextPressed
		// after the last level, so normal speed is restored here.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt("LevelSelected")==0) {
			PlayerPrefs.SetInt ("LevelSelected",1);
		}

		if (PlayerPrefs.GetInt("LevelInfo_FireBrigade")==0) {
			PlayerPrefs.SetInt ("LevelInfo_FireBrigade",1);
		}
		if (PlayerPrefs.GetInt("LevelInfo_Bus")==0) {
			PlayerPrefs.SetInt ("LevelInfo_Bus",1);
		}
		if (PlayerPrefs.GetInt("LevelInfo_PickUp_Suv")==0) {
			PlayerPrefs.SetInt ("LevelInfo_PickUp_Suv",1);
		}
		if (PlayerPrefs.GetInt("LevelInfo_Police")==0) {
			PlayerPrefs.SetInt ("LevelInfo_Police",1);
		}
	}
	public Image LoadingImage;
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayButtonPressed () {
		SceneManager.LoadScene ("VehicleSelection");
		LoadingImage.gameObject.SetActive (true);
		SoundManager.instance.OnButtonPressedSound();
	}
	public void Rateus()
	{
		SoundManager.instance.OnButtonPressedSound();
		AdsManager.instance.RateUs ();
	}
	public void MoreGames()
	{
		SoundManager.instance.OnButtonPressedSound ();
		AdsManager.instance.MoreGames ();
	}
	public void NoAds()
	{
		SoundManager.instance.OnButtonPressedSound ();

		// Buys non-consumable slot 0. VehicleSelection.UnlockAllLevels buys slot 1.
		IAPManager.instance.BuyThisProduct (IAPManager.instance.nonConsumableProduct [0]);
	}
	public void RestorePurcase()
	{
		SoundManager.instance.OnButtonPressedSound ();
		IAPManager.instance.RestorePurchases ();
	}
	public void LeaderBoard() {
		SoundManager.instance.OnButtonPressedSound ();
		FindObjectOfType<KTGameCenter> ().ShowLeaderboard ();
	}
	public void RewardVideo() {
		SoundManager.instance.OnButtonPressedSound ();
		PluginManager.instance.ShowRewardVideo ();
	}
}
