using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


/// <summary>
/// Shows the splash screen for five seconds and then opens the main menu.
/// </summary>
public class SplashManager : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (5);
		SceneManager.LoadScene ("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
