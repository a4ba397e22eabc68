/*
 * Runs the fire brigade gameplay loop, starting with the same fill-up gauge as the other managers.
 * Once the gauge fills, the car controls, the water button and the water meter appear and the
 * route moves to the next waypoint. Water drains only while the button is held, which also plays
 * the spray particles, and an empty meter fails the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager_FireBrigade : MonoBehaviour
{
    GamePlayUi gpui;
    WayPointManager wpm;
    public GameObject[] Levels;
    public ParticleSystem WaterParticle;
    public Image WaterLevel;
    public Button WaterBtn;
    bool fillUpCompleted;
    bool waterHeld;

    // Use this for initialization
    void Start()
    {
        Levels[PlayerPrefs.GetInt("LevelSelected") - 1].SetActive(true);
        gpui = FindObjectOfType<GamePlayUi>();
        wpm = FindObjectOfType<WayPointManager>();

        FindObjectOfType<RCC_CarControllerV3>().transform.position = GameObject.FindWithTag("SpawnPoint").transform.position;
        FindObjectOfType<RCC_CarControllerV3>().transform.rotation = GameObject.FindWithTag("SpawnPoint").transform.rotation;

       

    }

    // Update is called once per frame
    void Update()
    {
        if (gpui.UpdateStopperBool_1 == true)
        {
            gpui.FillUp_Image.fillAmount = gpui.FillUp_Image.fillAmount + 0.005f;
        }
        if (gpui.UpdateStopperBool_1 == false && gpui.FillUp_Image.gameObject.activeSelf == true)
        {
            gpui.FillUp_Image.fillAmount = gpui.FillUp_Image.fillAmount - 0.0005f;
        }
        if (gpui.FillUp_Image.gameObject.activeSelf == true && gpui.FillUp_Image.fillAmount >= 0.95f && fillUpCompleted == false)
        {
            fillUpCompleted = true;
            gpui.FillUp_Image.gameObject.SetActive(false);
            gpui.FillUp_Button.gameObject.SetActive(false);
            gpui.RccControls.SetActive(true);
            WaterBtn.gameObject.SetActive(true);
            // The meter keeps its current fillAmount here. Unlike the bus and pick-up managers, it
            // is not reset to 1.
            WaterLevel.gameObject.SetActive(true);
            wpm.waypoints[wpm.waypointNumber].SetActive(false);
            wpm.waypointNumber++;
            wpm.waypoints[wpm.waypointNumber].SetActive(true);
        }

        // There is no idle drain: once the button is released, the meter holds its value. Held at
        // 0.001 per frame, a full meter drops below 0.01 after about 990 frames and is then set to
        // 0.02 before LevelFail is called.
        if (waterHeld == true)
        {
            WaterLevel.fillAmount = WaterLevel.fillAmount - 0.001f;

            if (WaterLevel.fillAmount < 0.01f)
            {
                WaterLevel.fillAmount = 0.02f;
                gpui.LevelFail();
            }
        }


    }



    public void WaterBtnPressed()
    {
        WaterParticle.Play();
        waterHeld = true;
    }


    public void WaterBtnReleased()
    {
        WaterParticle.Stop();
        waterHeld = false;
    }





}
