// Stand-in for the Unity player, and the start of the program: the build settings, each scene's
// objects as the scene would hold them, and a player's input typed as lines (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the program from console input: Main builds the first scene, then hands each line to Run
/// until input ends or a line reads quit. Start registers the build order and Build, which creates
/// each scene's objects and wires their buttons and triggers to the scripts' methods, then loads
/// SplashScene at once. Run starts pending scripts and turns the first word into a button tap,
/// press or release, a trigger entry or exit, water hits, a wait of 60 frames per second, or a
/// printout of the shown object tree. After any command it loads the scene that was asked for.
/// </summary>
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
			"FireBrigade_LevelSelection", "Police_LevelSelection", "Bus_LevelSelection", "PickUp_GamePlay", "FireBrigade_GamePlay",
			"Police_GamePlay", "Bus_GamePlay" };
		SceneManager.buildScene = Build;
		SceneManager.LoadScene ("SplashScene");
		PlayerLoop.LoadPendingScene ();
	}

	public static void Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words [1] : "";
		PlayerLoop.StartPending ();
		// A script's exception is written on the console and the player goes on, as Unity's does.
		try {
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
			case "enter":
				Drive (name, "OnTriggerEnter");
				break;
			case "exit":
				Drive (name, "OnTriggerExit");
				break;
			case "hit":
				Hit (name, words.Length > 2 ? int.Parse (words [2]) : 1);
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
		} catch (Exception e) {
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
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
		} else {
			handler (button)?.Invoke ();
		}
	}

	/// <summary>The car drives into or out of the trigger: both get the message with the other's collider.</summary>
	static void Drive (string name, string message) {
		GameObject trigger = GameObject.Find (name), car = GameObject.FindWithTag ("Player");
		if (trigger == null || car == null) {
			Console.WriteLine (name + " is not shown");
			return;
		}
		trigger.SendMessage (message, car.GetComponent<Collider> ());
		car.SendMessage (message, trigger.GetComponent<Collider> ());
	}

	static void Hit (string name, int particles) {
		WaterCollision water = UnityEngine.Object.FindObjectOfType<WaterCollision> ();
		GameObject target = GameObject.Find (name);
		if (water == null || !water.GetComponent<ParticleSystem> ().isPlaying || target == null) {
			Console.WriteLine ("no water plays on " + name);
			return;
		}
		// Unity gives OnParticleCollision both to the particle system's scripts and to the scripts
		// of the object hit. Here only the water's object gets it, once per particle, and the hits
		// stop as soon as the target is hidden or destroyed.
		for (; particles > 0 && target.activeInHierarchy; particles--) {
			water.gameObject.SendMessage ("OnParticleCollision", target);
		}
	}

	static void Show () {
		VehicleSelection carousel = UnityEngine.Object.FindObjectOfType<VehicleSelection> ();
		Console.WriteLine ("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		foreach (GameObject go in GameObject.all.Where (go => go.transform.parent == null).ToArray ()) {
			Show (go, "", carousel == null ? null : carousel.VehicleObject);
		}
	}

	static void Show (GameObject go, string indent, GameObject carouselVehicles) {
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
			} else if (component is ParticleSystem particles && particles.isPlaying) {
				seen.Add ("playing");
			} else if (component is RCC_CarControllerV3 car && !car.enabled) {
				seen.Add ("stopped");
			}
		}
		if (go == carouselVehicles) {
			seen.Add ("x " + go.transform.localPosition.x.ToString (CultureInfo.InvariantCulture));
		}
		Console.WriteLine (indent + go.name + (seen.Count > 0 ? ": " + string.Join (", ", seen) : ""));
		foreach (Transform child in go.transform.children.ToArray ()) {
			Show (child.gameObject, indent + "  ", carouselVehicles);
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

	static Button HoldButton (string name, Action onPointerDown, Action onPointerUp, GameObject parent, bool shown = true) {
		Button button = MakeButton (name, null, parent, shown);
		button.onPointerDown = onPointerDown;
		button.onPointerUp = onPointerUp;
		return button;
	}

	static Image Meter (string name, GameObject parent, bool shown, float fill) {
		Image meter = Make (name, parent, shown).AddComponent<Image> ();
		meter.type = Image.Type.Filled;
		meter.fillAmount = fill;
		return meter;
	}

	static Image Panel (string name, GameObject parent) {
		return Make (name, parent, false).AddComponent<Image> ();
	}

	/// <summary>A trigger that the car can drive into, with OnTrigger.</summary>
	static GameObject Trigger (string name, string tag, bool shown = true) {
		GameObject trigger = Make (name, null, shown, tag);
		trigger.AddComponent<Collider> ();
		trigger.AddComponent<OnTrigger> ();
		return trigger;
	}

	static readonly Dictionary<string, string> objectives = new Dictionary<string, string> {
		{ "PickUp_GamePlay", "Fill up the tank, then drive to the finish." },
		{ "Bus_GamePlay", "Fill up the tank, pick up the passenger at the bus stop, then drive to the finish." },
		{ "FireBrigade_GamePlay", "Fill up the water tank, then put out the fire before the time runs out." },
		{ "Police_GamePlay", "Fill up the tank, then ram the enemy car until it stops before the time runs out." }
	};

	/// <summary>
	/// The objects that every driving mode has; the route is its waypoints in order, each NAME or
	/// NAME/TAG, only the first shown.
	/// </summary>
	static void GamePlay (string scene, params string[] route) {
		GameObject car = Make ("Player", null, true, "Player");
		car.AddComponent<RCC_CarControllerV3> ();
		car.AddComponent<Collider> ();
		car.AddComponent<OnTrigger> ();
		Make ("SpawnPoint", null, true, "SpawnPoint");
		ui = Make ("GamePlayUi").AddComponent<GamePlayUi> ();
		ui.ObjectiveTexts = new [] { objectives [scene] };
		ui.ObjectiveImage = Panel ("Objective", ui.gameObject);
		ui.ObjectiveText = Make ("ObjectiveText", ui.ObjectiveImage.gameObject).AddComponent<Text> ();
		MakeButton ("Ok", ui.OkPressed, ui.ObjectiveImage.gameObject);
		ui.PauseImage = Panel ("Pause", ui.gameObject);
		MakeButton ("Resume", ui.ResumePressed, ui.PauseImage.gameObject);
		MakeButton ("Restart", ui.RestartPressed, ui.PauseImage.gameObject);
		MakeButton ("Home", ui.HomePressed, ui.PauseImage.gameObject);
		ui.LevelCompleteImage = Panel ("LevelComplete", ui.gameObject);
		MakeButton ("Next", ui.NextPressed, ui.LevelCompleteImage.gameObject);
		MakeButton ("Home", ui.HomePressed, ui.LevelCompleteImage.gameObject);
		ui.LevelFailImage = Panel ("LevelFail", ui.gameObject);
		MakeButton ("Restart", ui.RestartPressed, ui.LevelFailImage.gameObject);
		MakeButton ("Home", ui.HomePressed, ui.LevelFailImage.gameObject);
		ui.loadingImage = Panel ("Loading", ui.gameObject);
		ui.TaskCompleteBAR = Panel ("TaskCompleteBar", ui.gameObject);
		ui.TaskCompleteBAR.gameObject.AddComponent<AnimationEnd> ();
		Animation taskAnimation = ui.TaskCompleteBAR.gameObject.AddComponent<Animation> ();
		taskAnimation.time = 2;
		taskAnimation.functionName = "TaskCompleted";
		ui.FillUp_Image = Meter ("FillUpMeter", ui.gameObject, false, 0);
		ui.FillUp_Button = HoldButton ("FillUp", ui.FillUpButtnPressed, ui.FillUpButtonReleased, ui.gameObject, false);
		ui.RccControls = Make ("RccControls", ui.gameObject);
		MakeButton ("PauseBtn", ui.PausePressed, ui.RccControls);
		manager = Make ("GamePlayManager");
		levels = new GameObject [5];
		for (int level = 1; level <= 5; level++) {
			levels [level - 1] = Make ("Level_" + level, manager, false);
		}
		WayPointManager wayPoints = Make ("WayPointManager").AddComponent<WayPointManager> ();
		wayPoints.waypoints = new GameObject [route.Length];
		for (int i = 0; i < route.Length; i++) {
			string[] nameAndTag = (route [i] + "/" + route [i]).Split ('/');
			wayPoints.waypoints [i] = Trigger (nameAndTag [0], nameAndTag [1], i == 0);
		}
	}

	static GamePlayUi ui;
	static GameObject manager;
	static GameObject[] levels;

	/// <summary>The countdown of the fire brigade and police modes, shown in the Timer text.</summary>
	static void Countdown () {
		GameObject timeManager = Make ("TimeManager");
		timeManager.AddComponent<TimeManager> ();
		ui.TimerText = Make ("Timer", timeManager).AddComponent<Text> ();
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
		case "PickUp_GamePlay":
			GamePlay (scene, "Waypoint", "FillUp_Point", "Finish");
			GamePlayManager_PickUp pickUpManager = manager.AddComponent<GamePlayManager_PickUp> ();
			pickUpManager.Levels = levels;
			pickUpManager.WaterLevel = Meter ("Fuel", ui.gameObject, false, 1);
			HoldButton ("Race", pickUpManager.RacePressed, pickUpManager.RaceReleased, ui.RccControls);
			Trigger ("Petrol", "Petrol");
			break;
		case "Bus_GamePlay":
			GamePlay (scene, "Waypoint", "FillUp_Point", "BusStop/Finish", "Finish");
			GamePlayManager_Bus busManager = manager.AddComponent<GamePlayManager_Bus> ();
			busManager.Levels = levels;
			busManager.WaterLevel = Meter ("Fuel", ui.gameObject, false, 1);
			HoldButton ("Race", busManager.RacePressed, busManager.RaceReleased, ui.RccControls);
			Trigger ("Petrol", "Petrol");
			Make ("Passenger", null, true, "Passenger").AddComponent<Animation> ();
			break;
		case "FireBrigade_GamePlay":
			GamePlay (scene, "Waypoint", "FillUp_Point", "FireMarker/Untagged");
			GamePlayManager_FireBrigade fireManager = manager.AddComponent<GamePlayManager_FireBrigade> ();
			fireManager.Levels = levels;
			fireManager.WaterLevel = Meter ("Water", ui.gameObject, false, 1);
			fireManager.WaterBtn = HoldButton ("WaterBtn", fireManager.WaterBtnPressed, fireManager.WaterBtnReleased, ui.RccControls, false);
			fireManager.WaterParticle = Make ("WaterParticle").AddComponent<ParticleSystem> ();
			fireManager.WaterParticle.gameObject.AddComponent<WaterCollision> ();
			ParticleSystem fire = Make ("Fire", null, true, "Fire").AddComponent<ParticleSystem> ();
			fire.startLifetime = 1;
			fire.Play ();
			Countdown ();
			break;
		case "Police_GamePlay":
			GamePlay (scene, "Waypoint", "FillUp_Point", "EnemyMarker/Untagged");
			GamePlayManager_Police policeManager = manager.AddComponent<GamePlayManager_Police> ();
			policeManager.Levels = levels;
			policeManager.WaterLevel = Meter ("Fuel", ui.gameObject, false, 1);
			policeManager.EnemyPowerImage = Meter ("EnemyPower", ui.gameObject, true, 1);
			HoldButton ("Race", policeManager.RacePressed, policeManager.RaceReleased, ui.RccControls);
			GameObject enemy = Make ("Enemy", null, true, "Enemy");
			enemy.AddComponent<RCC_CarControllerV3> ();
			enemy.AddComponent<Collider> ();
			enemy.AddComponent<EnemyPower> ().DamageFactor = 0.25f;
			Countdown ();
			break;
		}
	}
}
