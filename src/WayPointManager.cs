/*
 * Holds the waypoint list and the current index that OnTrigger advances.
 */
using UnityEngine;

public class WayPointManager : MonoBehaviour
{

	public GameObject[] waypoints;
	public int waypointNumber;
	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
			
	}
}
