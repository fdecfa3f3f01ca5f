/*
 * The typed commands: wait, tap, press, release, key escape, axis and show. Each input runs its
 * frame; a wrong command is answered with one line and skipped.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Commands {

	public static void Do(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = new float[words.Length];
		bool numeric = true;
		for (int i = 1; i < words.Length; i++) {
			numeric &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]);
		}
		// the command's name and how many words follow it; only key takes a word that is not a number
		string command = words.Length == 0 ? "" : words[0] + "/" + (words.Length - 1);
		if (!numeric && command != "key/1") command = "";
		switch (command) {
			case "wait/1":
				Engine.Run(numbers[1]);
				break;
			case "tap/2":
				Input.Press(numbers[1], numbers[2]);
				Engine.Step();
				Input.Release();
				Engine.Step();
				break;
			case "press/2":
				Input.Press(numbers[1], numbers[2]);
				Engine.Step();
				break;
			case "release/0":
				Input.Release();
				Engine.Step();
				break;
			case "key/1" when words[1] == "escape":
				Input.PressKey(KeyCode.Escape);
				Engine.Step();
				break;
			case "axis/1":
				Input.horizontal = Math.Clamp(numbers[1], -1f, 1f);
				break;
			case "show/0":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line + " (wait SECONDS, tap X Y, press X Y, release, key escape, axis VALUE, show)");
				break;
		}
	}

	// the scene's name, then each live object: name, tag, position, pixel and text
	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		Camera camera = Camera.main;
		foreach (GameObject go in Engine.Live) {
			string shown = go.name + " [" + go.tag + "] " + go.transform.position;
			if (camera != null) {
				Vector3 pixel = camera.WorldToScreenPoint(go.transform.position);
				shown += " pixel " + Math.Round(pixel.x) + " " + Math.Round(pixel.y);
			}
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null) shown += " \"" + text.text + "\"";
			Console.WriteLine(shown);
		}
	}
}
