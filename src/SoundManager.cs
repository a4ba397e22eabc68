/*
 * Persistent audio singleton: the first instance survives scene loads and later copies are
 * destroyed. Background music starts in SplashScene. OnLevelWasLoaded drops its volume to 0.15 for
 * scenes with build index above 2 and restores 1 otherwise. The On… methods play one-shot clips on
 * this object's AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance = null;
	public AudioSource BgSound;
	public AudioClip ButtonClickedSound,LevelCOmpleteSound,LevelFailSound,checkPoint;
	// Use this for initialization
	void Awake () { 
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
		if (Application.loadedLevelName == "SplashScene") {
			BgSound.Play();
		}
	}
	void OnLevelWasLoaded (int level) {
		if (level > 2) {
			BgSound.volume = 0.15f;
		} else {
			BgSound.volume = 1;
		}
	}
	public void OnButtonPressedSound(){
		GetComponent<AudioSource> ().PlayOneShot (ButtonClickedSound);
	}
	public void OnLevelComplete(){
		GetComponent<AudioSource> ().PlayOneShot (LevelCOmpleteSound);
	}
	public void OnLevelFail(){
		GetComponent<AudioSource> ().PlayOneShot (LevelFailSound);
	}
	public void OnCheckPoint(){
		GetComponent<AudioSource> ().PlayOneShot (checkPoint);
	}
}
