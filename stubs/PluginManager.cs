// Stand-in for the ad plugin (an ad service): it says on the console what it would show or hide. The
// rate-us app id, the account flags and their more-games addresses are settings that the SplashScene
// sets.
using UnityEngine;

public class PluginManager : MonoBehaviour {
	public static PluginManager instance;
	public string iosRateusAppId;
	public bool isOnValvivanQuarevioAccount, isOnSolroniaGallanexMitatorAccount, isOnBravoviaAccount, isOnGarmerenAccount, isOnMelrofenAccount;
	public string valvivanGalnonoUrl, quarevioAndroidMoreGamesUrl, solroniaGallanexUrl, mitatorAndroidMoreGamesUrl, bravoviaDurUrl,
		bravoviaDurAndroidMoreGamesUrl, garmerenUrl, garmerenAndroidMoreGamesUrl, melrofenUrl, melrofenAndroidMoreGamesUrl;

	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}
	public void ShowAds (int sceneID) {
		print ("ads: interstitial for scene " + sceneID);
	}
	public void ShowRewardVideo () {
		print ("ads: reward video");
	}
	public void HideBanner () {
		print ("ads: banner hidden");
	}
	public void DestroyBanner () {
		print ("ads: banner removed");
	}
}
