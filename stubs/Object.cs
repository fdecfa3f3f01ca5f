/*
 * Stand-in for the Unity engine's objects: Object, GameObject, Component, MonoBehaviour and
 * Transform. Written from what the game scripts and the start call; the engine is not here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal Object CloneFields() {
			return (Object)MemberwiseClone();
		}

		public static Object Instantiate(Object original) {
			return Engine.Clone(original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Clone(original, position);
		}

		// the scripts destroy whole objects only
		public static void Destroy(Object obj) {
			// Removal happens at once in this stub, unlike Unity, which destroys at the end of the
			// current frame.
			Engine.Remove((GameObject)obj);
		}

		// the scripts keep whole objects only
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static Object FindObjectOfType(Type type) {
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type) {
			return Engine.Live.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool self = true;
		internal bool asset;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		// live: in the scene, active, and under active parents
		internal bool live {
			get { return !destroyed && !asset && self && (transform.parent == null || transform.parent.gameObject.live); }
		}

		public bool active {
			get { return self; }
			set {
				self = value;
				Engine.WakeUp(this);
			}
		}

		public void SetActiveRecursively(bool state) {
			SetAll(state);
			Engine.WakeUp(this);
		}

		void SetAll(bool state) {
			self = state;
			foreach (Transform child in transform.children) child.gameObject.SetAll(state);
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Exists(c => r.type.IsInstanceOfType(c))) {
					Component needed = (Component)Activator.CreateInstance(r.type);
					needed.gameObject = this;
					components.Add(needed);
				}
			}
			// No Awake is sent on adding in this stub, unlike Unity, which awakes a script added
			// to an active object at once.
			T added = new T();
			added.gameObject = this;
			components.Add(added);
			return added;
		}

		/// <summary>
		/// An undefined tag simply gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			foreach (GameObject go in Engine.Live) {
				if (go.tag == tag) return go;
			}
			return null;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }

		// a clone's own state, after its fields were copied
		internal virtual void Cloned() {
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		internal override void Cloned() {
			awoken = false;
			started = false;
		}

		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName) {
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public void StartCoroutine(string methodName) {
			Engine.Resume(new Engine.Routine { owner = this, steps = (System.Collections.IEnumerator)Engine.Send(this, methodName, null) });
		}
	}

	public sealed class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
		public Quaternion rotation;

		internal override void Cloned() {
			parentTransform = null;
			children = new List<Transform>();
		}

		// the local position stays as it is: the start sets it after the parent
		public Transform parent {
			get { return parentTransform; }
			// Unlike Unity, which by default keeps the world position on reparenting.
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			// Only the parent's position is added in this stub, unlike Unity, which also applies
			// the parent's rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Translate(Vector3 translation) {
			localPosition += translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulerAngles) {
			localEulerAngles += eulerAngles;
		}

		// rotation is only handed on, so directions stay as they are
		public Vector3 TransformDirection(Vector3 direction) {
			return direction;
		}
	}
}
