/*
 * Stand-in for the Unity engine's player loop: scene loading through the start's layouts, the
 * messages found by name on the scripts, Invoke and coroutines on game time, rigidbodies and
 * triggers. The start boots it and runs the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		// the start's layout of each scene, by name
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string levelToLoad;
		static bool building;

		internal class Invocation {
			public MonoBehaviour owner;
			public string method;
			public double time;
			public float rate;
		}

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double time;
		}

		// every object in the scene that is live, in the order of creation
		public static IEnumerable<GameObject> Live {
			get { return objects.Where(go => go.live).ToArray(); }
		}

		// marks an object as an asset: out of the scene until it is cloned
		public static GameObject Prefab(GameObject go) {
			go.asset = true;
			return go;
		}

		// a new start of the whole program, at its first scene
		public static void Boot(string firstScene) {
			foreach (GameObject go in objects.ToArray()) Remove(go);
			invokes.Clear();
			routines.Clear();
			touching.Clear();
			quit = false;
			levelToLoad = null;
			Time.Restart();
			Application.targetFrameRate = -1;
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Input.Clear();
			Input.horizontal = 0f;
			Input.acceleration = Vector3.zero;
			Load(firstScene);
		}

		internal static void Load(string scene) {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.kept) Remove(go);
			}
			building = true;
			scenes[scene]();
			building = false;
			Application.loadedLevelName = scene;
			Say("scene loaded: " + scene);
			foreach (GameObject go in objects.ToArray()) WakeUp(go);
		}

		// frames for a span of game time at the target frame rate
		public static void Run(float seconds) {
			int frames = (int)Math.Round(seconds / FrameTime());
			for (int i = 0; i < frames && !quit; i++) Step();
		}

		static double FrameTime() {
			return 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 50);
		}

		public static void Step() {
			Time.Advance(FrameTime());
			// a timer is due within a rounding of its time
			double due = Time.now + 1e-5;
			MonoBehaviour[] behaviours = Live.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && b.gameObject.live) {
					b.started = true;
					Send(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.gameObject.live) Send(b, "Update", null);
			}
			foreach (Invocation i in invokes.ToArray()) {
				if (!invokes.Contains(i) || i.time > due) continue;
				if (i.rate < 0f) invokes.Remove(i);
				else i.time += i.rate;
				Send(i.owner, i.method, null);
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.time > due) continue;
				routines.Remove(r);
				if (r.owner.gameObject.live) Resume(r);
			}
			foreach (GameObject go in Live) {
				Rigidbody body = go.rigidbody;
				if (body == null) continue;
				body.velocity += Physics.gravity * Time.deltaTime;
				go.transform.position += body.velocity * Time.deltaTime;
			}
			Triggers();
			Input.Clear();
			if (levelToLoad != null) {
				string scene = levelToLoad;
				levelToLoad = null;
				Load(scene);
			}
		}

		static void Triggers() {
			Collider[] colliders = Physics.LiveColliders();
			List<(Collider, Collider)> now = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && Physics.Overlap(a, b)) now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now) {
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				if (!a.gameObject.live || !b.gameObject.live) continue;
				SendAll(a.gameObject, message, b);
				SendAll(b.gameObject, message, a);
			}
			touching = now;
		}

		internal static void Schedule(MonoBehaviour owner, string method, float time, float rate) {
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.now + time, rate = rate });
		}

		// runs a coroutine to its next yield
		internal static void Resume(Routine r) {
			if (!r.steps.MoveNext()) return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.time = Time.now + (wait == null ? 0f : wait.seconds);
			routines.Add(r);
		}

		// Awake on each script that is live and has not had it
		internal static void WakeUp(GameObject root) {
			if (building) return;
			foreach (MonoBehaviour b in root.components.OfType<MonoBehaviour>().ToArray()) {
				if (!b.awoken && root.live) {
					b.awoken = true;
					Send(b, "Awake", null);
				}
			}
			foreach (Transform child in root.transform.children.ToArray()) WakeUp(child.gameObject);
		}

		internal static object Send(MonoBehaviour b, string message, object argument) {
			if (b.destroyed) return null;
			MethodInfo method = Method(b.GetType(), message);
			if (method == null) return null;
			object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { argument };
			return method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		internal static void SendAll(GameObject go, string message, object argument) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, argument);
		}

		// a message is found by name on the script's own classes, whatever its access
		static MethodInfo Method(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
			}
			methods[(type, name)] = found;
			return found;
		}

		// the clone of what was given: the object, or its component in the same place
		internal static Object Clone(Object original, Vector3? position) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, null);
			copy.transform.localPosition = position ?? source.transform.position;
			WakeUp(copy);
			return original == source ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Copy(GameObject source, Transform parent) {
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.self = source.self;
			go.components.Clear();
			foreach (Component c in source.components) {
				Component copy = (Component)c.CloneFields();
				copy.gameObject = go;
				copy.Cloned();
				go.components.Add(copy);
			}
			go.transform.parent = parent;
			foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform);
			return go;
		}

		// destroys an object with its children, and their invokes
		internal static void Remove(GameObject go) {
			Unlink(go);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		static void Unlink(GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Unlink(child.gameObject);
			go.transform.parent = null;
			objects.Remove(go);
		}

		// what a person would see or hear beyond the scene's objects
		internal static void Say(string line) {
			Console.WriteLine(line);
		}
	}
}
