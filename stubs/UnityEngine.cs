// Stand-in for the Unity engine (UnityEngine): only the types and members that the scripts in src/
// and the player call. Objects, components, the frame loop, coroutines, Invoke, PlayerPrefs and
// Application, with what the player sees and hears written to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object {
		public string name;
		/// <summary>
		/// Unity removes the object at the end of the frame and also destroys components passed to
		/// it. This destroys a GameObject at once and leaves any other object untouched.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject go) {
				go.destroyed = true;
				GameObject.all.Remove (go);
				foreach (Transform child in go.transform.children.ToArray ()) {
					Destroy (child.gameObject);
				}
			}
		}
		public static void DestroyObject (Object obj) {
			Destroy (obj);
		}
		/// <summary>
		/// The cast throws for a component, where Unity keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
		public static T FindObjectOfType<T> () where T : Object {
			return GameObject.all.Where (go => go.activeInHierarchy).SelectMany (go => go.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class SerializeField : Attribute {
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject> ();
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component> ();
		public bool activeSelf = true, destroyed, kept;
		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add (transform);
			all.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value) {
				PlayerLoop.Wake (this);
			}
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			if (!PlayerLoop.building) {
				PlayerLoop.Wake (this);
			}
			return component;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		/// <summary>
		/// A method that no script has is skipped silently, where Unity's default logs an error for
		/// a message without a receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ()) {
				PlayerLoop.Call (script, methodName, value);
			}
		}
		/// <summary>
		/// Unlike Unity's Find, a name containing slashes is matched whole rather than walked as a
		/// path.
		/// </summary>
		public static GameObject Find (string name) {
			return all.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return all.FirstOrDefault (go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation;
		/// <summary>
		/// The parents' rotation and scale are ignored, where Unity applies them.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		/// <summary>
		/// Unlike Unity, the transform stays in its old parent's children. Its local position is
		/// kept, so its world position moves rather than stays.
		/// </summary>
		public void SetParent (Transform newParent) {
			parent = newParent;
			newParent.children.Add (this);
		}
		public void DetachChildren () {
			foreach (Transform child in children) {
				child.parent = null;
			}
			children.Clear ();
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 { x = a.x + b.x, y = a.y + b.y, z = a.z + b.z };
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 { x = a.x - b.x, y = a.y - b.y, z = a.z - b.z };
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		public bool awoken, started;
		public void Invoke (string methodName, float time) {
			PlayerLoop.invokes.Add (new PlayerLoop.Pending { script = this, method = methodName, time = time });
		}
		/// <summary>
		/// Returns no Coroutine. A yielded IEnumerator or Coroutine only waits one frame here,
		/// instead of running to its end as in Unity.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Pending coroutine = new PlayerLoop.Pending { script = this, routine = routine };
			PlayerLoop.coroutines.Add (coroutine);
			PlayerLoop.Step (coroutine);
		}
		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class Collider : Component {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void Play () {
			if (!gameObject.destroyed) {
				Console.WriteLine ("music starts");
			}
		}
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound " + clip.name);
		}
	}

	public enum PlayMode {
		StopSameLayer,
		StopAll
	}

	/// <summary>
	/// The clip's event: functionName is sent to the object's scripts once the object has been shown
	/// for time seconds.
	/// </summary>
	public class Animation : Behaviour {
		public float time;
		public double played;
		public string functionName;
		public void Play (string animation, PlayMode mode) {
			Console.WriteLine (name + " plays " + animation);
		}
	}

	public class ParticleSystem : Component {
		public float startLifetime;
		public bool isPlaying;
		public void Play () {
			isPlaying = true;
		}
		public void Stop () {
			isPlaying = false;
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>60 frames make one second of game time.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		WindowsPlayer,
		OSXPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application {
		public static string loadedLevelName;
		public static string identifier = "com.example.drivinggame";
		public static RuntimePlatform platform = OperatingSystem.IsWindows () ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS () ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	/// <summary>
	/// Saved to a plain file of key=value lines: PLAYERPREFS_FILE names it, else PlayerPrefs.txt in
	/// the working folder.
	/// </summary>
	public static class PlayerPrefs {
		static string path { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }
		static Dictionary<string, int> Load () {
			return File.Exists (path) ? File.ReadAllLines (path).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1])) : new Dictionary<string, int> ();
		}
		public static int GetInt (string key) {
			int value;
			return Load ().TryGetValue (key, out value) ? value : 0;
		}
		public static bool HasKey (string key) {
			return Load ().ContainsKey (key);
		}
		/// <summary>
		/// Each call writes the file at once, where Unity saves on Save or on quit.
		/// </summary>
		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Load ();
			prefs [key] = value;
			File.WriteAllLines (path, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
		public static void DeleteAll () {
			File.Delete (path);
		}
	}

	/// <summary>
	/// The engine's frame loop: Awake, Start, Update, Invoke, coroutines, animation events and scene
	/// loads, in the order Unity runs them.
	/// </summary>
	public static class PlayerLoop {
		public class Pending {
			public MonoBehaviour script;
			public string method;
			public IEnumerator routine;
			public double time;
		}
		public static List<Pending> invokes = new List<Pending> (), coroutines = new List<Pending> ();
		public static bool building;
		public static string sceneToLoad;

		public static void Call (MonoBehaviour script, string methodName, object value = null) {
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				object result = method.Invoke (script, method.GetParameters ().Length == 0 ? null : new [] { value });
				if (result is IEnumerator routine) {
					script.StartCoroutine (routine);
				}
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		public static void Step (Pending coroutine) {
			if (coroutine.routine.MoveNext ()) {
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				coroutine.time = wait == null ? 0 : wait.seconds;
			} else {
				coroutines.Remove (coroutine);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts () {
			return GameObject.all.ToArray ().SelectMany (go => go.components.OfType<MonoBehaviour> ().ToArray ());
		}

		/// <summary>Awake for the scripts of go and its children once they are shown.</summary>
		public static void Wake (GameObject go) {
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!script.awoken && !go.destroyed) {
					script.awoken = true;
					Call (script, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Wake (child.gameObject);
			}
		}

		public static void StartPending () {
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.awoken && !script.started && script.isActiveAndEnabled) {
					script.started = true;
					Call (script, "Start");
				}
			}
		}

		public static void Frame () {
			StartPending ();
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.started && script.isActiveAndEnabled) {
					Call (script, "Update");
				}
			}
			foreach (Pending invoke in invokes.ToArray ()) {
				invoke.time -= Time.deltaTime;
				if (invoke.script.gameObject.destroyed) {
					invokes.Remove (invoke);
				} else if (invoke.time <= 0) {
					invokes.Remove (invoke);
					Call (invoke.script, invoke.method);
				}
			}
			foreach (Pending coroutine in coroutines.ToArray ()) {
				coroutine.time -= Time.deltaTime;
				if (!coroutine.script.gameObject.activeInHierarchy) {
					coroutines.Remove (coroutine);
				} else if (coroutine.time <= 0) {
					Step (coroutine);
				}
			}
			foreach (Animation animation in GameObject.all.ToArray ().SelectMany (go => go.components.OfType<Animation> ())) {
				if (!animation.gameObject.activeInHierarchy) {
					animation.played = 0;
				} else if (animation.functionName != null && animation.played < animation.time) {
					animation.played += Time.deltaTime;
					if (animation.played >= animation.time) {
						animation.gameObject.SendMessage (animation.functionName);
					}
				}
			}
			LoadPendingScene ();
		}

		/// <summary>
		/// A scene asked for in this frame loads at its end: every object not kept goes, the player
		/// builds the scene, Awake runs, then OnLevelWasLoaded reaches every shown script.
		/// </summary>
		public static void LoadPendingScene () {
			string scene = sceneToLoad;
			if (scene == null) {
				return;
			}
			sceneToLoad = null;
			foreach (GameObject go in GameObject.all.ToArray ()) {
				if (!go.kept && go.transform.parent == null) {
					Object.Destroy (go);
				}
			}
			Application.loadedLevelName = scene;
			Console.WriteLine ("scene " + scene + " loaded");
			building = true;
			List<GameObject> before = GameObject.all.ToList ();
			SceneManager.buildScene (scene);
			building = false;
			foreach (GameObject go in GameObject.all.Except (before).Where (go => go.transform.parent == null).ToArray ()) {
				Wake (go);
			}
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.isActiveAndEnabled) {
					Call (script, "OnLevelWasLoaded", SceneManager.buildSettings.IndexOf (scene));
				}
			}
			StartPending ();
		}

		/// <summary>A new start of the engine, as a new run of the program has.</summary>
		public static void Reset () {
			foreach (GameObject go in GameObject.all.ToArray ()) {
				Object.Destroy (go);
			}
			invokes.Clear ();
			coroutines.Clear ();
			sceneToLoad = null;
			Time.timeScale = 1;
		}
	}
}

// GamePlayUi names these namespaces and uses nothing from them.
namespace UnityEngine.Advertisements
{
}

namespace UnityStandardAssets.ImageEffects
{
}
