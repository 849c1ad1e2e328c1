// Stand-in for the game engine (it can't be had here): rigidbodies, boxes, raycasts and a small
// physics step, only what src/ calls. No real physics engine: axis-aligned boxes in a fixed step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		/// <summary>One physics step's force on mass 1.</summary>
		public void AddForce(Vector3 force) { velocity += force * Engine.dt; }
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box: size and center scaled by localScale around the position.</summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal void Bounds(float[] lo, float[] hi) {
			Vector3 s = transform.localScale, p = transform.position;
			float[] c = { p.x + center.x * s.x, p.y + center.y * s.y, p.z + center.z * s.z };
			float[] h = { Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2 };
			for (int k = 0; k < 3; k++) {
				lo[k] = c[k] - h[k];
				hi[k] = c[k] + h[k];
			}
		}
	}

	public struct ContactPoint {
		public Vector3 normal;
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return collider.transform; } }
	}

	public class ControllerColliderHit {
		public Transform transform;
	}

	public struct RaycastHit {
		public Transform transform;
		public float distance;
	}

	public static class Physics {
		static HashSet<int> ignored = new HashSet<int>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static int Key(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) {
			if (ignore) ignored.Add(Key(layer1, layer2));
			else ignored.Remove(Key(layer1, layer2));
		}

		static float At(Vector3 v, int k) { return k == 0 ? v.x : k == 1 ? v.y : v.z; }

		/// <summary>The nearest box within maxDistance; a box that holds the origin is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = ~4) {
			hit = new RaycastHit();
			Vector3 d = direction * (1 / direction.magnitude);
			float[] lo = new float[3], hi = new float[3];
			foreach (BoxCollider b in Engine.All<BoxCollider>().Where(b => (1 << b.gameObject.layer & layerMask) != 0)) {
				b.Bounds(lo, hi);
				float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
				for (int k = 0; k < 3; k++) {
					float o = At(origin, k), dk = At(d, k);
					if (Math.Abs(dk) < 1e-7f) {
						if (o < lo[k] || o > hi[k]) tin = float.PositiveInfinity;
						continue;
					}
					float t1 = (lo[k] - o) / dk, t2 = (hi[k] - o) / dk;
					tin = Math.Max(tin, Math.Min(t1, t2));
					tout = Math.Min(tout, Math.Max(t1, t2));
				}
				if (tin >= 0 && tin <= tout && tin <= maxDistance) {
					maxDistance = tin;
					hit.transform = b.transform;
					hit.distance = tin;
				}
			}
			return hit.transform != null;
		}

		/// <summary>
		/// Moves the rigidbodies, then for each touching pair (a rigidbody on one side, layers not
		/// ignored) sends OnTriggerEnter or OnCollisionEnter on first touch and OnTriggerStay after;
		/// a rigidbody is pushed out of a solid box that has none.
		/// </summary>
		internal static void Step() {
			foreach (Rigidbody rb in Engine.All<Rigidbody>()) {
				if (rb.useGravity) rb.velocity.y -= 9.81f * Engine.dt;
				rb.transform.position += rb.velocity * Engine.dt;
			}
			List<BoxCollider> boxes = Engine.All<BoxCollider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			float[] alo = new float[3], ahi = new float[3], blo = new float[3], bhi = new float[3];
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.rigidbody, rb = b.rigidbody;
					if (a.gone || b.gone || a.gameObject == b.gameObject || ra == null && rb == null
						|| ignored.Contains(Key(a.gameObject.layer, b.gameObject.layer))) continue;
					a.Bounds(alo, ahi);
					b.Bounds(blo, bhi);
					if (Enumerable.Range(0, 3).Any(k => alo[k] - bhi[k] > 1e-4f || blo[k] - ahi[k] > 1e-4f)) continue;
					// The normal points at a, along the axis (x or y) of least overlap.
					int axis = Math.Min(ahi[0] - blo[0], bhi[0] - alo[0]) < Math.Min(ahi[1] - blo[1], bhi[1] - alo[1]) ? 0 : 1;
					float depth = Math.Min(ahi[axis] - blo[axis], bhi[axis] - alo[axis]);
					float sign = alo[axis] + ahi[axis] > blo[axis] + bhi[axis] ? 1 : -1;
					Vector3 n = axis == 0 ? new Vector3(sign, 0, 0) : new Vector3(0, sign, 0);
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger) {
						if (rb == null) PushOut(ra, n, depth);
						if (ra == null) PushOut(rb, -n, depth);
					}
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
					now.Add(pair);
					bool first = !touching.Contains(pair);
					if (trigger) {
						string m = first ? "OnTriggerEnter" : "OnTriggerStay";
						Engine.Deliver(a.gameObject, m, b);
						Engine.Deliver(b.gameObject, m, a);
					} else if (first) {
						Engine.Deliver(a.gameObject, "OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { normal = n } } });
						Engine.Deliver(b.gameObject, "OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { normal = -n } } });
					}
				}
			}
			touching = now;
		}

		/// <summary>Out of the box along n, losing the speed that went into it.</summary>
		static void PushOut(Rigidbody r, Vector3 n, float depth) {
			if (depth > 0) r.transform.position += n * depth;
			if (n.x * r.velocity.x < 0) r.velocity.x = 0;
			if (n.y * r.velocity.y < 0) r.velocity.y = 0;
		}
	}
}
