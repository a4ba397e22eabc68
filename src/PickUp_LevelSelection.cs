/*
 * Level-select screen for the PickUp vehicle. Start clamps the stored unlock count to 5 and
 * enables buttons Level_1 through Level_N. For example, a stored 6 after beating level 5 becomes 5
 * and opens all five. LevelSelect stores the chosen level and loads PickUp_GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PickUp_LevelSelection : MonoBehaviour {
	public GameObject loading;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt("LevelInfo_PickUp_Suv")>5) {
			PlayerPrefs.SetInt ("LevelInfo_PickUp_Suv",5);
		}
		for (int i = 1; i <= PlayerPrefs.GetInt("LevelInfo_PickUp_Suv"); i++) {
			
			GameObject.Find ("Level_" + i).GetComponent<Button> ().interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void LevelSelect(int lvlNum){
		loading.SetActive (true);
		SoundManager.instance.OnButtonPressedSound();
		PlayerPrefs.SetInt ("LevelSelected", lvlNum);
		SceneManager.LoadScene ("PickUp_GamePlay");
	}
	public void BackPressed(){
		SoundManager.instance.OnButtonPressedSound ();
		loading.SetActive (true);
		AdsManager.instance.ShowThisSceneAds (4);
		SceneManager.LoadScene ("VehicleSelection");
	}
}
