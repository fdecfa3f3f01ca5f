/*
 * Stand-in for the Unity engine's sound, animation and looks: a sound played, while the listener
 * is neither muted nor paused, is one console line; animations, materials, texts and particles
 * keep only their state, as nothing is rendered.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play() {
			Played(clip);
		}

		public void PlayOneShot(AudioClip clip) {
			Played(clip);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Played(clip);
		}

		static void Played(AudioClip clip) {
			if (AudioListener.volume > 0f && !AudioListener.pause) Engine.Say("sound played: " + clip.name);
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
		public static bool pause;
	}

	public class AnimationState {
		public float speed = 1f;
	}

	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying;

		internal override void Cloned() {
			states = new Dictionary<string, AnimationState>();
		}

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class Material : Object {
		public Material(string name) {
			this.name = name;
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class ParticleEmitter : Component {
		public float minEmission = 50f;
		public int particleCount;

		// runs the emitter ahead by that many seconds
		public void Simulate(float deltaTime) {
			particleCount += (int)(minEmission * deltaTime);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
