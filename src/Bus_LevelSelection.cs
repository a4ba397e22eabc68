/*
 * Level menu for the bus mode: it unlocks buttons up to the saved progress and loads the gameplay
 * scene with the chosen level stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bus_LevelSelection : MonoBehaviour {

    public GameObject loading;

	// Use this for initialization
	void Start () 
    {
        // Progress is capped at 5, so the loop only looks for Level_1 to Level_5. A stored 0
        // unlocks none.
        if (PlayerPrefs.GetInt("LevelInfo_Bus") > 5)
        {
            PlayerPrefs.SetInt("LevelInfo_Bus", 5);
        }




        for (int i = 1; i <= PlayerPrefs.GetInt("LevelInfo_Bus"); i++)
        {
            GameObject.Find("Level_" + i).GetComponent<Button>().interactable = true;
        }

	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}


    public void LevelSelect(int lvlNum)
    {
        SoundManager.instance.OnButtonPressedSound();
        // GamePlayManager_Bus.Start reads this to pick Levels[lvlNum - 1].
        PlayerPrefs.SetInt("LevelSelected", lvlNum);
        SceneManager.LoadScene("Bus_GamePlay");
        loading.SetActive(true);

    }



    public void BackPressed()
    {
        SoundManager.instance.OnButtonPressedSound();
        loading.SetActive(true);
        AdsManager.instance.ShowThisSceneAds(4);
        SceneManager.LoadScene("VehicleSelection");
    }


}
