/*
 * Stand-in for the Unity engine's physics, with axis-aligned boxes: a Collider is a box at its
 * transform's position and localScale in size. Raycasts, the CharacterController's Move and
 * Rigidbody velocity with gravity; the triggers are sent by the Engine after each frame's updates.
 */
using System;
using System.Linq;

namespace UnityEngine {

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component {
		public bool isTrigger;

		internal Vector3 size {
			get {
				Vector3 scale = transform.localScale;
				return new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z));
			}
		}
	}

	public class ControllerColliderHit {
		public Collider collider;
	}

	public class CharacterController : Collider {
		// moves, then steps out of each solid box by the shortest way
		public CollisionFlags Move(Vector3 motion) {
			transform.position += motion;
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider other in Physics.LiveColliders()) {
				if (other == this || other.isTrigger || !Physics.Overlap(this, other)) continue;
				int axis = 0;
				for (int i = 1; i < 3; i++) {
					if (Physics.Depth(this, other, i) < Physics.Depth(this, other, axis)) axis = i;
				}
				float depth = Physics.Depth(this, other, axis);
				float push = transform.position[axis] < other.transform.position[axis] ? -depth : depth;
				transform.position += new Vector3(axis == 0 ? push : 0f, axis == 1 ? push : 0f, axis == 2 ? push : 0f);
				flags |= axis != 1 ? CollisionFlags.Sides : push > 0f ? CollisionFlags.Below : CollisionFlags.Above;
				Engine.SendAll(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other });
			}
			return flags;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		internal static Collider[] LiveColliders() {
			return Engine.Live.SelectMany(go => go.components.OfType<Collider>()).ToArray();
		}

		// how far two boxes reach into each other along one axis; apart when not above 0
		internal static float Depth(Collider a, Collider b, int axis) {
			return (a.size[axis] + b.size[axis]) / 2f - Math.Abs(a.transform.position[axis] - b.transform.position[axis]);
		}

		internal static bool Overlap(Collider a, Collider b) {
			return Depth(a, b, 0) > 0f && Depth(a, b, 1) > 0f && Depth(a, b, 2) > 0f;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) {
			return Raycast(new Ray(origin, direction), out RaycastHit hitInfo, distance);
		}

		// the nearest solid box that the ray enters; a box that holds the origin is not hit
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit { distance = distance };
			bool found = false;
			foreach (Collider c in LiveColliders()) {
				if (c.isTrigger) continue;
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float low = c.transform.position[i] - c.size[i] / 2f, high = c.transform.position[i] + c.size[i] / 2f;
					if (ray.direction[i] == 0f) {
						if (ray.origin[i] <= low || ray.origin[i] >= high) leave = float.NegativeInfinity;
						continue;
					}
					float t1 = (low - ray.origin[i]) / ray.direction[i], t2 = (high - ray.origin[i]) / ray.direction[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					leave = Math.Min(leave, Math.Max(t1, t2));
				}
				if (enter >= 0f && enter < leave && enter <= hitInfo.distance) {
					hitInfo = new RaycastHit { transform = c.transform, distance = enter };
					found = true;
				}
			}
			return found;
		}
	}
}
