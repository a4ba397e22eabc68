/*
 * Drives the pick-up truck gameplay loop. Start activates the level chosen in the menu and places
 * the car at the SpawnPoint. Update runs the fill-up gauge from GamePlayUi and, once it hits 0.95,
 * restores the car controls, refills WaterLevel and advances the shared waypoint route.
 * AnimationEnd hides WaterLevel again on the first completed task, which stops its drain because
 * the check below needs the image to be active.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager_PickUp : MonoBehaviour {

    GamePlayUi gpui;
    WayPointManager wpm;
    public  GameObject[] Levels;
    public Image WaterLevel;
    bool fillUpCompleted;
    bool raceHeld;
	
	// Use this for initialization
	void Start () 
    {
		Levels[PlayerPrefs.GetInt("LevelSelected")-1].SetActive(true);
        gpui = FindObjectOfType<GamePlayUi>();
        wpm = FindObjectOfType<WayPointManager>();
       
        // The spawn move only happens when the first RCC_CarControllerV3 found is tagged Player.
        // Otherwise the car stays where the scene placed it.
        if (FindObjectOfType<RCC_CarControllerV3>().tag == "Player")
        {
            print(FindObjectOfType<RCC_CarControllerV3>().name);
            FindObjectOfType<RCC_CarControllerV3>().transform.position = GameObject.FindWithTag("SpawnPoint").transform.position;
            FindObjectOfType<RCC_CarControllerV3>().transform.rotation = GameObject.FindWithTag("SpawnPoint").transform.rotation; 
        }
        
       
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (gpui.UpdateStopperBool_1 == true)
        {
            gpui.FillUp_Image.fillAmount = gpui.FillUp_Image.fillAmount + 0.005f;
        }
        if (gpui.UpdateStopperBool_1 == false && gpui.FillUp_Image.gameObject.activeSelf == true)
        {
            gpui.FillUp_Image.fillAmount = gpui.FillUp_Image.fillAmount - 0.0005f;
        }
        // Guarded by fillUpCompleted so this runs once per scene, even if the gauge is shown again
        // with its fillAmount still at 0.95 or more.
        if (gpui.FillUp_Image.gameObject.activeSelf == true && gpui.FillUp_Image.fillAmount >=0.95f && fillUpCompleted == false)
        {
            fillUpCompleted = true;
            gpui.FillUp_Image.gameObject.SetActive(false);
            gpui.FillUp_Button.gameObject.SetActive(false);
            gpui.RccControls.SetActive(true);
            WaterLevel.gameObject.SetActive(true);
            WaterLevel.fillAmount = 1;

            wpm.waypoints[wpm.waypointNumber].SetActive(false);
            wpm.waypointNumber++;
            wpm.waypoints[wpm.waypointNumber].SetActive(true);
        }

        // The meter drains while shown: from OK until the fill-up step hides it, then once filled.
        if (WaterLevel.isActiveAndEnabled == true)
        {
            if(raceHeld == true)
            {
                WaterLevel.fillAmount = WaterLevel.fillAmount - 0.001f;

                if (WaterLevel.fillAmount < 0.01f)
                {
                    // Setting 0.02 puts the value back above the 0.01 threshold after the fail is
                    // reported.
                    WaterLevel.fillAmount = 0.02f;
                    gpui.LevelFail();
                }
            }


            if (raceHeld == false)
            {

                WaterLevel.fillAmount = WaterLevel.fillAmount - 0.0002f;

                if (WaterLevel.fillAmount < 0.01f)
                {
                    WaterLevel.fillAmount = 0.02f;
                    gpui.LevelFail();
                }
            }
        }


    }



    public void RacePressed()
    {
        raceHeld = true;
    }


    public void RaceReleased()
    {
        raceHeld = false;
    }

}
