// Stand-in for Unity's UI (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement): only the
// members that the scripts in src/ and the player call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour {
		public enum Type {
			Simple,
			Filled
		}
		public Type type;
		float fill = 1;
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}
	}

	/// <summary>
	/// The handlers that the scene binds: onClick for a tap, onPointerDown and onPointerUp for a
	/// button held down and let go.
	/// </summary>
	public class Button : Behaviour {
		public bool interactable = true;
		public Action onClick, onPointerDown, onPointerUp;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager {
		/// <summary>The scenes in build order; the player fills it and builds each scene's objects.</summary>
		public static List<string> buildSettings = new List<string> ();
		public static Action<string> buildScene;

		public static void LoadScene (string sceneName) {
			if (buildSettings.Contains (sceneName)) {
				PlayerLoop.sceneToLoad = sceneName;
			} else {
				Console.WriteLine ("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			}
		}
	}
}
