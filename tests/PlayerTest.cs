using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player with no saved data and plays it with typed lines, as a player would.
/// </summary>
public abstract class PlayerTest {
	static readonly string prefsFile = Path.GetTempFileName ();
	readonly StringWriter output = new StringWriter ();

	protected PlayerTest () {
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", prefsFile);
		PlayerPrefs.DeleteAll ();
		Restart ();
	}

	/// <summary>A new run of the start, on the data that the last one saved.</summary>
	protected void Restart () {
		PlayerLoop.Reset ();
		SoundManager.instance = null;
		AdsManager.instance = null;
		PluginManager.instance = null;
		IAPManager.instance = null;
		IAPManager.answerPaid = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		output.GetStringBuilder ().Clear ();
		Console.SetOut (output);
		Player.Start ();
	}

	/// <summary>What the start has written since the last Run or Restart.</summary>
	protected string Output { get { return output.ToString (); } }

	protected string Run (params string[] lines) {
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines) {
			Player.Run (line);
		}
		return Output;
	}
}
