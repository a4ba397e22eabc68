/*
 * Persistent singleton that forwards ad, banner and rewarded-video requests to PluginManager and
 * opens store pages. Awake keeps the first instance across scene loads and destroys later copies,
 * so other scripts reach it through the static instance field. Scene ads are gated by the
 * "showAds" value in PlayerPrefs. The store and more-games links come from fields on
 * PluginManager.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager instance = null;
	// Use this for initialization
	void Awake () { 
		if (instance == null)
		{
			instance = this;
			// Writes 1 only when the key is absent, so any value already stored, including 0, is
			// kept across launches.
			if (!PlayerPrefs.HasKey ("showAds")) {
				PlayerPrefs.SetInt ("showAds", 1);
			}
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}	
	public void ShowThisSceneAds(int sceneID){
		// Any value other than 1 skips the ad. sceneID is passed to PluginManager unchanged.
		if (PlayerPrefs.GetInt ("showAds") == 1) {
			PluginManager.instance.ShowAds (sceneID);
		}
	}
	public void ShowRewardedVideo(){
		PluginManager.instance.ShowRewardVideo ();
	}
	public void HideBanner(){
		PluginManager.instance.HideBanner ();
	}
	public void DestroyBanner(){
		PluginManager.instance.DestroyBanner ();
	}
	string rateUs;
	public void RateUs(){
		// On iPhone the App Store page is built from PluginManager's iOS app id. Every other
		// platform opens the Google Play page for this app's bundle identifier.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			rateUs = "https://itunes.apple.com/us/app/id" + PluginManager.instance.iosRateusAppId;
		} else {
			rateUs = "https://play.google.com/store/apps/details?id="+Application.identifier;
		}
		Application.OpenURL (rateUs);
	}
	public void MoreGames(){
		// The flags are checked in order and the first true one wins. Within it, iPhone opens the
		// first URL and other platforms the Android one. If no flag is true, nothing opens.
		if (PluginManager.instance.isOnValvivanQuarevioAccount) {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL (PluginManager.instance.valvivanGalnonoUrl);
			} else {
				Application.OpenURL (PluginManager.instance.quarevioAndroidMoreGamesUrl);
			}
		}else if (PluginManager.instance.isOnSolroniaGallanexMitatorAccount) {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL (PluginManager.instance.solroniaGallanexUrl);
			} else {
				Application.OpenURL (PluginManager.instance.mitatorAndroidMoreGamesUrl);
			}
		}else if (PluginManager.instance.isOnBravoviaAccount) {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL (PluginManager.instance.bravoviaDurUrl);
			} else {
				Application.OpenURL (PluginManager.instance.bravoviaDurAndroidMoreGamesUrl);
			}
		}else if (PluginManager.instance.isOnGarmerenAccount) {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL (PluginManager.instance.garmerenUrl);
			} else {
				Application.OpenURL (PluginManager.instance.garmerenAndroidMoreGamesUrl);
			}
		}else if (PluginManager.instance.isOnMelrofenAccount) {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL (PluginManager.instance.melrofenUrl);
			} else {
				Application.OpenURL (PluginManager.instance.melrofenAndroidMoreGamesUrl);
			}
		}
	}
}
