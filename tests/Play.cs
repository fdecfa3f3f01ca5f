using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// a new start of the game for a test: empty prefs in a temporary file, a fixed seed, the console caught
static class Play {
	static StringWriter output;
	static string prefs;

	public static void Fresh(int width = 480, int height = 800) {
		if (prefs != null) File.Delete(prefs);
		PlayerPrefs.path = prefs = Path.GetTempFileName();
		UnityEngine.Random.seed = 7;
		Screen.width = width;
		Screen.height = height;
		// the scripts' statics start over as in a new process
		scriptBackgroundMusic.audioBegin = false;
		scriptPlayer.shootLeft = false;
		output = new StringWriter();
		Console.SetOut(output);
		Scenes.Register();
	}

	// the game scene after its first frame; returns the player
	public static GameObject Game() {
		Fresh();
		Engine.Boot("game");
		Engine.Step();
		return Find("player");
	}

	public static GameObject Find(string name) {
		return Engine.Live.FirstOrDefault(go => go.name == name);
	}

	public static void Tap(GameObject target) {
		Vector3 pixel = Camera.main.WorldToScreenPoint(target.transform.position);
		Commands.Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", pixel.x, pixel.y));
	}

	// puts an object on another, at its own depth
	public static void Put(GameObject go, GameObject on, float dx = 0f) {
		Vector3 at = on.transform.position;
		go.transform.position = new Vector3(at.x + dx, at.y, go.transform.position.z);
	}

	public static int Said(string text) {
		return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
	}
}
