// Stand-in for the store (a billing service). It answers unpaid; only a test's own call may set
// answerPaid. On a paid answer the product is granted: no ads turns showAds off and removes the
// banner, unlock all levels opens the five levels of every mode.
using UnityEngine;

public class IAPManager : MonoBehaviour {
	public static IAPManager instance;
	public static bool answerPaid;
	public string[] nonConsumableProduct = { "no_ads", "unlock_all_levels" };

	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}
	public void BuyThisProduct (string product) {
		print ("store: buy " + product);
		Answer (product);
	}
	public void RestorePurchases () {
		print ("store: restore purchases");
		foreach (string product in nonConsumableProduct) {
			Answer (product);
		}
	}
	void Answer (string product) {
		if (!answerPaid) {
			print ("store: " + product + " not paid");
			return;
		}
		print ("store: " + product + " paid");
		if (product == nonConsumableProduct [0]) {
			PlayerPrefs.SetInt ("showAds", 0);
			AdsManager.instance.DestroyBanner ();
		} else {
			foreach (string key in new [] { "LevelInfo_PickUp_Suv", "LevelInfo_FireBrigade", "LevelInfo_Police", "LevelInfo_Bus" }) {
				PlayerPrefs.SetInt (key, 5);
			}
		}
	}
}
