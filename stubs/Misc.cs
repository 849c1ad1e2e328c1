// Stand-in for the game engine (it can't be had here): sound, looks, GUI, input, time and levels,
// only what src/ calls. No camera and no renderer: the console is the screen and the speaker.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object {
		public Material(string name) { this.name = name; }
	}

	public class AudioSource : Component {
		public float pitch = 1f;
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + clip.name + " pitch " + pitch.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)); }
	}

	public class Renderer : Component {
		public Material material;
		public bool enabled = true;
		/// <summary>There is no camera: visible while enabled and in the scene.</summary>
		public bool isVisible { get { return enabled && !gone; } }
	}

	public class AnimationState {
		public float speed = 1f;
	}

	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class ParticleSystem : Component {
		public int particleCount;
		public void Emit(int count) {
			particleCount += count;
			Debug.Log("particles " + count + " at " + transform.position);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI {
		public static bool enabled = true;
		/// <summary>Shown on the screen of this frame; greyed while enabled is false.</summary>
		public static void Label(Rect position, string text) {
			if (text != "") Engine.labels.Add(enabled ? text : text + " (greyed)");
		}
	}

	public static class Time {
		public static float deltaTime { get { return Engine.dt; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR " + message); }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class HideInInspector : Attribute { }

	public enum KeyCode { Tab, Q, W, E, R, LeftArrow, RightArrow }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		/// <summary>True on the frame the key goes down.</summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		/// <summary>Ends this scene; the next frame starts in level n, built by Engine.builder.</summary>
		public static void LoadLevel(int n) { Engine.pending = n; }
	}
}
