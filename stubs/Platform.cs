/*
 * Stand-in for the Unity engine's device and application side: Input (set by the start between
 * frames), Time, Screen, the orthographic Camera, PlayerPrefs kept in a text file, Application,
 * Resources, Debug and Random.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		// the left and right keys, -1 to 1
		public static float horizontal;
		static bool down, up;
		static KeyCode key;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode code) { return key == code; }

		public static float GetAxis(string axisName) {
			return axisName == "Horizontal" ? horizontal : 0f;
		}

		// set by the start for the next frame
		public static void Press(float x, float y) {
			mousePosition = new Vector3(x, y, 0f);
			down = true;
		}

		public static void Release() { up = true; }

		public static void PressKey(KeyCode code) { key = code; }

		internal static void Clear() {
			down = up = false;
			key = KeyCode.None;
		}
	}

	public static class Time {
		internal static double now;
		public static float deltaTime;
		public static float timeScale = 1f;

		public static float time { get { return (float)now; } }

		internal static void Advance(double frame) {
			deltaTime = (float)frame * timeScale;
			now += frame * timeScale;
		}

		internal static void Restart() {
			now = 0;
			deltaTime = 0f;
			timeScale = 1f;
		}
	}

	public static class Screen {
		public static int width = 480;
		public static int height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class Camera : Component {
		public float orthographicSize = 5f;

		// the live camera tagged MainCamera
		public static Camera main {
			get { return Engine.Live.Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 eye = transform.position;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3(eye.x + (position.x * 2f / Screen.width - 1f) * halfWidth,
				eye.y + (position.y * 2f / Screen.height - 1f) * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 eye = transform.position;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3(((position.x - eye.x) / halfWidth + 1f) * Screen.width / 2f,
				((position.y - eye.y) / orthographicSize + 1f) * Screen.height / 2f, position.z - eye.z);
		}

		// straight along +z from the screen point on the camera's plane
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
		}
	}

	public static class PlayerPrefs {
		// the file that keeps them from one start to the next
		public static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, int> values;
		static string readFrom;

		static Dictionary<string, int> Values() {
			if (readFrom != path) {
				readFrom = path;
				values = new Dictionary<string, int>();
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						string[] pair = line.Split('=');
						if (pair.Length == 2 && int.TryParse(pair[1], out int value)) values[pair[0]] = value;
					}
				}
			}
			return values;
		}

		public static int GetInt(string key) {
			return Values().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values()[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static string loadedLevelName;

		// at the end of the frame
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url) {
			Engine.Say("URL opened: " + url);
		}

		public static void Quit() {
			Engine.Say("quit");
			Engine.quit = true;
		}
	}

	public static class Resources {
		// laid out by the start with the scene that uses them
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) {
			return assets[path];
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Engine.Say("log: " + message);
		}

		// draws nothing: there is no editor view
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}

		// max is left out
		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}
	}
}
