// Stand-in for the Unity player, and the start of the program: the build settings, each scene's
// objects as the scene would hold them, and a player's input typed as lines (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player {
	public static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Run (line);
		}
	}

	public static void Start () {
		SceneManager.buildSettings = new List<string> { "SplashScene", "MainMenu", "VehicleSelection", "PickUp_LevelSelection",
			"FireBrigade_LevelSelection", "Police_LevelSelection", "Bus_LevelSelection" };
		SceneManager.buildScene = Build;
		SceneManager.LoadScene ("SplashScene");
		PlayerLoop.LoadPendingScene ();
	}

	public static void Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words [1] : "";
		PlayerLoop.StartPending ();
		switch (words.Length == 0 ? "" : words [0]) {
		case "tap":
			Use (name, button => button.onClick);
			break;
		case "press":
			Use (name, button => button.onPointerDown);
			break;
		case "release":
			Use (name, button => button.onPointerUp);
			break;
		case "wait":
			for (int frame = (int)Math.Round (float.Parse (name, CultureInfo.InvariantCulture) * 60); frame > 0; frame--) {
				PlayerLoop.Frame ();
			}
			break;
		case "show":
			Show ();
			break;
		case "":
			break;
		default:
			Console.WriteLine ("unknown command: " + line.Trim ());
			break;
		}
		PlayerLoop.LoadPendingScene ();
	}

	static void Use (string name, Func<Button, Action> handler) {
		GameObject go = GameObject.Find (name);
		Button button = go == null ? null : go.GetComponent<Button> ();
		if (button == null) {
			Console.WriteLine (name + " is not a shown button");
		} else if (!button.interactable) {
			Console.WriteLine (name + " is locked");
		} else if (handler (button) != null) {
			handler (button) ();
		}
	}

	static void Show () {
		VehicleSelection carousel = UnityEngine.Object.FindObjectOfType<VehicleSelection> ();
		carouselVehicles = carousel == null ? null : carousel.VehicleObject;
		Console.WriteLine ("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		foreach (GameObject go in GameObject.all.Where (go => go.transform.parent == null).ToArray ()) {
			Show (go, "");
		}
	}

	static GameObject carouselVehicles;

	static void Show (GameObject go, string indent) {
		if (!go.activeSelf) {
			return;
		}
		List<string> seen = new List<string> ();
		foreach (Component component in go.components) {
			if (component is Image image && image.type == Image.Type.Filled) {
				seen.Add ("fill " + image.fillAmount.ToString ("0.###", CultureInfo.InvariantCulture));
			} else if (component is Text text) {
				seen.Add ("\"" + text.text + "\"");
			} else if (component is Button button && !button.interactable) {
				seen.Add ("locked");
			} else if (component is AudioSource music) {
				seen.Add ("music volume " + music.volume.ToString (CultureInfo.InvariantCulture));
			}
		}
		if (go == carouselVehicles) {
			seen.Add ("x " + go.transform.localPosition.x.ToString (CultureInfo.InvariantCulture));
		}
		Console.WriteLine (indent + go.name + (seen.Count > 0 ? ": " + string.Join (", ", seen) : ""));
		foreach (Transform child in go.transform.children.ToArray ()) {
			Show (child.gameObject, indent + "  ");
		}
	}

	static GameObject Make (string name, GameObject parent = null, bool shown = true, string tag = "Untagged") {
		GameObject go = new GameObject (name) { tag = tag, activeSelf = shown };
		if (parent != null) {
			go.transform.SetParent (parent.transform);
		}
		return go;
	}

	static Button MakeButton (string name, Action onClick, GameObject parent = null, bool shown = true) {
		Button button = Make (name, parent, shown).AddComponent<Button> ();
		button.onClick = onClick;
		return button;
	}

	/// <summary>A level screen's buttons Level_1 to Level_5, locked, and Back; returns its hidden Loading.</summary>
	static GameObject LevelButtons (Action<int> levelSelect, Action backPressed) {
		for (int level = 1; level <= 5; level++) {
			int selected = level;
			MakeButton ("Level_" + level, () => levelSelect (selected)).interactable = false;
		}
		MakeButton ("Back", backPressed);
		return Make ("Loading", null, false);
	}

	static void Build (string scene) {
		switch (scene) {
		case "SplashScene":
			GameObject sound = Make ("SoundManager");
			SoundManager soundManager = sound.AddComponent<SoundManager> ();
			soundManager.BgSound = sound.AddComponent<AudioSource> ();
			soundManager.ButtonClickedSound = new AudioClip { name = "ButtonClicked" };
			soundManager.LevelCOmpleteSound = new AudioClip { name = "LevelComplete" };
			soundManager.LevelFailSound = new AudioClip { name = "LevelFail" };
			soundManager.checkPoint = new AudioClip { name = "CheckPoint" };
			Make ("AdsManager").AddComponent<AdsManager> ();
			PluginManager plugin = Make ("PluginManager").AddComponent<PluginManager> ();
			plugin.iosRateusAppId = "0000000000";
			plugin.isOnValvivanQuarevioAccount = true;
			plugin.valvivanGalnonoUrl = "https://example.com/more-games/valvivan-ios";
			plugin.quarevioAndroidMoreGamesUrl = "https://example.com/more-games/quarevio-android";
			plugin.solroniaGallanexUrl = "https://example.com/more-games/solronia-ios";
			plugin.mitatorAndroidMoreGamesUrl = "https://example.com/more-games/mitator-android";
			plugin.bravoviaDurUrl = "https://example.com/more-games/bravovia-ios";
			plugin.bravoviaDurAndroidMoreGamesUrl = "https://example.com/more-games/bravovia-android";
			plugin.garmerenUrl = "https://example.com/more-games/garmeren-ios";
			plugin.garmerenAndroidMoreGamesUrl = "https://example.com/more-games/garmeren-android";
			plugin.melrofenUrl = "https://example.com/more-games/melrofen-ios";
			plugin.melrofenAndroidMoreGamesUrl = "https://example.com/more-games/melrofen-android";
			Make ("IAPManager").AddComponent<IAPManager> ();
			Make ("Splash").AddComponent<SplashManager> ();
			break;
		case "MainMenu":
			MainMenuManager menu = Make ("MainMenu").AddComponent<MainMenuManager> ();
			menu.LoadingImage = Make ("Loading", null, false).AddComponent<Image> ();
			Make ("KTGameCenter").AddComponent<KTGameCenter> ();
			MakeButton ("Play", menu.PlayButtonPressed);
			MakeButton ("RateUs", menu.Rateus);
			MakeButton ("MoreGames", menu.MoreGames);
			MakeButton ("NoAds", menu.NoAds);
			MakeButton ("Restore", menu.RestorePurcase);
			MakeButton ("LeaderBoard", menu.LeaderBoard);
			MakeButton ("RewardVideo", menu.RewardVideo);
			break;
		case "VehicleSelection":
			VehicleSelection selection = Make ("VehicleSelection").AddComponent<VehicleSelection> ();
			selection.VehicleObject = Make ("Vehicles");
			selection.loading = Make ("Loading", null, false);
			selection.CoinText = Make ("Coins").AddComponent<Text> ();
			MakeButton ("Left", selection.LeftPressed);
			MakeButton ("Right", selection.RightPressed);
			selection.SelectBtn = MakeButton ("Select", selection.SelectPressed).gameObject;
			MakeButton ("Back", selection.BackBtnPressed);
			MakeButton ("UnlockAll", selection.UnlockAllLevels);
			break;
		case "PickUp_LevelSelection":
			PickUp_LevelSelection pickUp = Make ("LevelSelection").AddComponent<PickUp_LevelSelection> ();
			pickUp.loading = LevelButtons (pickUp.LevelSelect, pickUp.BackPressed);
			break;
		case "FireBrigade_LevelSelection":
			FireBrigade_LevelSelection fireBrigade = Make ("LevelSelection").AddComponent<FireBrigade_LevelSelection> ();
			fireBrigade.loading = LevelButtons (fireBrigade.LevelSelect, fireBrigade.BackPressed);
			break;
		case "Police_LevelSelection":
			Police_LevelSelection police = Make ("LevelSelection").AddComponent<Police_LevelSelection> ();
			police.loading = LevelButtons (police.LevelSelect, police.BackPressed);
			break;
		case "Bus_LevelSelection":
			Bus_LevelSelection bus = Make ("LevelSelection").AddComponent<Bus_LevelSelection> ();
			bus.loading = LevelButtons (bus.LevelSelect, bus.BackPressed);
			break;
		}
	}
}
