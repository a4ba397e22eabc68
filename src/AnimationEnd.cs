/*
 * Advances a task counter through the stages of a gameplay scene. Each TaskCompleted call moves to
 * the next stage and swaps which UI pieces and water meters are shown. On the Bus scene it
 * schedules Getpassenger, which removes the passenger and advances the shared WayPointManager
 * route. Managers are looked up once in Start, so TaskCompleted must not run before Start.
 */
using UnityEngine;


public class AnimationEnd : MonoBehaviour {

    GamePlayUi gpui;
    GamePlayManager_PickUp gpm_Pickup;
    WayPointManager wpm;
    GamePlayManager_Bus gpm_Bus;

    /// <summary>
    /// Counts completed tasks. It is public, so an Inspector value shifts which stage the next call
    /// lands on. Values past 3 make TaskCompleted do nothing.
    /// </summary>
    public int TaskNumber;



	// Use this for initialization
	void Start () 
    {
        gpui = FindObjectOfType<GamePlayUi>();
        gpm_Pickup = FindObjectOfType<GamePlayManager_PickUp>();
        wpm = FindObjectOfType<WayPointManager>();
        gpm_Bus = FindObjectOfType<GamePlayManager_Bus>();

	}

	// Update is called once per frame
	void Update () {
	
	}


    public void TaskCompleted()
    {
        TaskNumber++;
        if (TaskNumber == 1)
        {
            // Only the manager for the loaded scene is dereferenced, so the other lookup may be
            // null.
            if (Application.loadedLevelName == "PickUp_GamePlay")
            {
                gpm_Pickup.WaterLevel.gameObject.SetActive(false);
            }
            if (Application.loadedLevelName == "Bus_GamePlay")
            {
                gpm_Bus.WaterLevel.gameObject.SetActive(false);
            }
            gpui.FillUp_Image.gameObject.SetActive(true);
            gpui.FillUp_Button.gameObject.SetActive(true);
            gpui.TaskCompleteBAR.gameObject.SetActive(false);
            gpui.RccControls.SetActive(false);
        }
        else if (TaskNumber == 2)
        {
            if (Application.loadedLevelName == "Bus_GamePlay")
            {
                gpui.TaskCompleteBAR.gameObject.SetActive(false);
                gpui.RccControls.SetActive(false);
                GameObject.FindWithTag("Passenger").GetComponent<Animation>().Play("walking_Cr", PlayMode.StopAll);
                // The string must match the method name. After 4 seconds the passenger is removed
                // and the route advances.
                Invoke("Getpassenger", 4f);
            }
            else
            {
                gpui.RccControls.SetActive(false);
                gpui.LevelComplete();
            }
        }

        else if (TaskNumber == 3)
        {
            gpui.RccControls.SetActive(false);
            gpui.LevelComplete();
        }
      




    }


    public void Getpassenger()
    {
        Destroy(GameObject.FindWithTag("Passenger"));
        gpui.RccControls.SetActive(true);

        // Hides the current waypoint and shows the next, so waypoints needs an entry at
        // waypointNumber + 1.
        wpm.waypoints[wpm.waypointNumber].SetActive(false);
        wpm.waypointNumber++;
        wpm.waypoints[wpm.waypointNumber].SetActive(true);
    }




}
