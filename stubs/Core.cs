// Stand-in for the game engine (it can't be had here): objects, components, messages and the
// frame loop, only what src/ calls and what the start needs to build and play a level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }
		internal bool destroyed;
		internal virtual bool gone { get { return destroyed; } }

		// A destroyed object counts as null.
		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.gone, bn = (object)b == null || b.gone;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>A copy of a GameObject, or of a component's GameObject giving the copy's component.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component c = original as Component;
			// Only the object's own components are copied and its child objects are not, unlike
			// Unity's Instantiate, which copies the whole hierarchy.
			GameObject copy = (c != null ? c.gameObject : (GameObject)original).Copy(position, rotation);
			return c != null ? copy.components.Find(k => k.GetType() == c.GetType()) : copy;
		}

		/// <summary>Gone at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0f) {
			// The cast means only a GameObject can be destroyed here: a component passed in throws
			// InvalidCastException, whereas Unity removes just that component.
			Engine.destroys.Add(new KeyValuePair<GameObject, double>((GameObject)obj, Engine.time + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Engine.scene.Add(this);
		}

		/// <summary>A prefab: an object kept out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal GameObject Copy(Vector3 position, Quaternion rotation) {
			GameObject go = new GameObject(name + "(Clone)") { tag = tag, layer = layer };
			go.transform.localScale = transform.localScale;
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component k = c.Clone();
				k.gameObject = go;
				go.components.Add(k);
			}
			return go;
		}

		public static GameObject Find(string name) { return Engine.scene.Find(g => g.name == name && !g.gone); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		internal T Get<T>() where T : Component { return (T)components.Find(c => c is T); }
		public AudioSource audio { get { return Get<AudioSource>(); } }
		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public Renderer renderer { get { return Get<Renderer>(); } }
		public Collider collider { get { return Get<Collider>(); } }

		public void SendMessage(string message, object arg = null) {
			if (gone) throw new InvalidOperationException("SendMessage " + message + " to " + name + ", which has been destroyed");
			Engine.Require(Engine.Deliver(this, message, arg), message);
		}

		/// <summary>To itself and all its children.</summary>
		public void BroadcastMessage(string message, object arg = null) {
			Engine.Require(Broadcast(message, arg), message);
		}

		int Broadcast(string message, object arg) {
			return Engine.Deliver(this, message, arg) + transform.children.ToList().Sum(c => c.gameObject.Broadcast(message, arg));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool gone { get { return gameObject.gone; } }
		/// <summary>
		/// MemberwiseClone is shallow, so a copy shares every array, list or other reference field
		/// with its original. In Unity, Instantiate gives the copy's serialized arrays and lists
		/// instances of their own.
		/// </summary>
		internal Component Clone() { return (Component)MemberwiseClone(); }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string message, object arg = null) { gameObject.SendMessage(message, arg); }
		public void BroadcastMessage(string message, object arg = null) { gameObject.BroadcastMessage(message, arg); }

		/// <summary>To itself and all its parents.</summary>
		public void SendMessageUpwards(string message, object arg = null) {
			int n = 0;
			for (Transform t = transform; t != null; t = t.parent) n += Engine.Deliver(t.gameObject, message, arg);
			Engine.Require(n, message);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(string methodName, object arg = null) { Engine.Invoke(this, methodName, arg); }
	}

	public class Transform : Component {
		Vector3 pos;
		Transform par;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Setting rotation neither turns nor moves the children, which keep their world positions,
		/// unlike Unity, where children rotate with their parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>World position; the children move with it.</summary>
		public Vector3 position {
			get { return pos; }
			set {
				Vector3 d = value - pos;
				pos = value;
				foreach (Transform c in children) c.position += d;
			}
		}

		public Transform parent {
			get { return par; }
			set {
				if ((object)par != null) par.children.Remove(this);
				par = value;
				if ((object)value != null) value.children.Add(this);
			}
		}

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public void Rotate(Vector3 euler) { rotation = rotation * Quaternion.Euler(euler.x, euler.y, euler.z); }
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host: scene, messages, coroutines and the frame.</summary>
	public static class Engine {
		/// <summary>
		/// Each frame advances this fixed step, so Time.deltaTime is always 0.02 here, unlike
		/// Unity, where it follows the real frame time.
		/// </summary>
		public const float dt = 0.02f;
		/// <summary>Builds level n; Application.LoadLevel calls it at the start of the next frame.</summary>
		public static Action<int> builder;
		internal static int? pending;
		internal static double time;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
		static List<Routine> routines = new List<Routine>();
		public static List<string> labels = new List<string>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			public double due;
		}

		/// <summary>Calls the method on one behaviour; one returning IEnumerator starts as a coroutine.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object arg) {
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != name || ps.Length > 1 || ps.Length == 1 && !ps[0].ParameterType.IsInstanceOfType(arg)) continue;
				object r = null;
				try {
					r = m.Invoke(mb, ps.Length == 0 ? new object[0] : new[] { arg });
				} catch (TargetInvocationException e) {
					Debug.LogError(e.InnerException);
				}
				IEnumerator it = r as IEnumerator;
				if (it != null) {
					Routine ro = new Routine { owner = mb, it = it };
					if (Step(ro)) routines.Add(ro);
				}
				return true;
			}
			return false;
		}

		static bool Step(Routine r) {
			try {
				if (!r.it.MoveNext()) return false;
			} catch (Exception e) {
				Debug.LogError(e);
				return false;
			}
			WaitForSeconds w = r.it.Current as WaitForSeconds;
			r.due = time + (w != null ? w.seconds : dt) - 1e-6;
			return true;
		}

		internal static int Deliver(GameObject go, string message, object arg) {
			return go.components.OfType<MonoBehaviour>().ToList().Count(mb => Invoke(mb, message, arg));
		}

		internal static void Require(int received, string message) {
			if (received == 0) Debug.LogError("SendMessage " + message + " has no receiver!");
		}

		/// <summary>The components of that type on the objects still in the scene.</summary>
		internal static List<T> All<T>() where T : Component {
			return scene.Where(g => !g.gone).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		/// <summary>One frame: Start, Update, coroutines due, physics, OnGUI, destroys due.</summary>
		public static void Frame() {
			if (pending.HasValue) Load(pending.Value);
			time += dt;
			foreach (MonoBehaviour mb in All<MonoBehaviour>().Where(b => !b.started)) {
				mb.started = true;
				Invoke(mb, "Start", null);
			}
			foreach (MonoBehaviour mb in All<MonoBehaviour>().Where(b => b.started && !b.gone)) Invoke(mb, "Update", null);
			foreach (Routine r in routines.ToList()) {
				if (r.owner.gone || time >= r.due && !Step(r)) routines.Remove(r);
			}
			// Physics runs once per frame, after Update and the coroutines, whereas Unity runs its
			// fixed physics steps before Update.
			Physics.Step();
			labels.Clear();
			foreach (MonoBehaviour mb in All<MonoBehaviour>()) Invoke(mb, "OnGUI", null);
			foreach (KeyValuePair<GameObject, double> d in destroys.Where(d => time >= d.Value - 1e-6).ToList()) {
				destroys.Remove(d);
				Remove(d.Key);
			}
			Input.down.Clear();
		}

		static void Remove(GameObject go) {
			go.destroyed = true;
			scene.Remove(go);
			go.transform.parent = null;
			foreach (Transform c in go.transform.children.ToList()) Remove(c.gameObject);
		}

		static void Load(int n) {
			pending = null;
			foreach (GameObject go in scene.ToList()) Remove(go);
			routines.Clear();
			destroys.Clear();
			Application.loadedLevel = n;
			Debug.Log("Level " + n);
			builder(n);
		}

		/// <summary>Holds key (none: no key) for that many seconds, at least one frame.</summary>
		public static void Play(KeyCode? key, float seconds) {
			if (key.HasValue) {
				Input.held.Add(key.Value);
				Input.down.Add(key.Value);
			}
			for (int i = Math.Max(1, (int)Math.Round(seconds / dt)); i > 0; i--) Frame();
			if (key.HasValue) Input.held.Remove(key.Value);
		}

		/// <summary>What the screen shows: the GUI labels of the last frame, then the active objects.</summary>
		public static string Screen() {
			return "[ " + string.Join(" | ", labels) + " ]\n" + string.Join("\n", scene.Select(g => g.name + " " + g.transform.position));
		}
	}
}
