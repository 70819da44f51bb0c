// Stand-in for the Unity engine (UnityEngine): colliders with world bounds, rigidbodies that move
// in FixedUpdate (velocity, forces, gravity; no contact solving), ray and sphere casts against the
// enabled colliders of the asked layers, nearest hit first, and trigger and collision messages
// when bounds start, stay and stop overlapping.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center = Vector3.zero;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		/// <summary>Axis-aligned world box around the collider (its rotated local box).</summary>
		public virtual Bounds bounds { get { return Box(center, LocalSize()); } }
		protected virtual Vector3 LocalSize () { return Vector3.one; }
		protected Bounds Box (Vector3 c, Vector3 size) {
			Transform t = transform;
			Vector3 s = Vector3.Scale(t.lossyScale, size) * 0.5f;
			Vector3 w = t.TransformPoint(c);
			Quaternion q = t.rotation;
			Vector3 ex = Abs(q * new Vector3(s.x, 0, 0)) + Abs(q * new Vector3(0, s.y, 0)) + Abs(q * new Vector3(0, 0, s.z));
			return new Bounds(w, ex * 2);
		}
		static Vector3 Abs (Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		public Vector3 ClosestPointOnBounds (Vector3 p) { return bounds.ClosestPoint(p); }
		internal virtual bool Cast (Ray r, float radius, out float dist, out Vector3 normal) {
			Bounds b = bounds;
			b.extents += new Vector3(radius, radius, radius);
			return Physics.RayBox(r, b, out dist, out normal);
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		protected override Vector3 LocalSize () { return size; }
	}
	public class SphereCollider : Collider {
		public float radius = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2); } }
		internal override bool Cast (Ray ray, float extra, out float dist, out Vector3 normal) {
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius + extra;
			Vector3 m = ray.origin - c;
			float b = Vector3.Dot(m, ray.direction), cc = Vector3.Dot(m, m) - r * r;
			dist = 0; normal = Vector3.up;
			if (cc > 0 && b > 0) return false;
			float disc = b * b - cc;
			if (disc < 0) return false;
			dist = Math.Max(0, -b - (float)Math.Sqrt(disc));
			normal = (ray.GetPoint(dist) - c).normalized;
			return true;
		}
	}
	/// <summary>
	/// No cast override, so casts and overlaps treat the capsule as its axis-aligned box, grown by
	/// the sphere-cast radius, rather than as a capsule shape as Unity does.
	/// </summary>
	public class CapsuleCollider : Collider {
		public float radius = 0.5f, height = 2;
		public int direction = 1;
		protected override Vector3 LocalSize () {
			Vector3 s = new Vector3(radius * 2, radius * 2, radius * 2);
			s[direction] = Math.Max(height, radius * 2);
			return s;
		}
	}
	/// <summary>
	/// LocalSize is not overridden, so a mesh collider here is a unit box whatever sharedMesh or
	/// convex hold, while Unity collides against the mesh itself.
	/// </summary>
	public class MeshCollider : Collider {
		public bool convex;
		public Mesh sharedMesh;
	}
	public class Mesh : Object { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce (Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce (Vector3 f, ForceMode mode) {
			if (isKinematic) return;
			switch (mode) {
			case ForceMode.Force: velocity += f * Time.fixedDeltaTime / mass; break;
			case ForceMode.Acceleration: velocity += f * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += f / mass; break;
			default: velocity += f; break;
			}
		}
		public void AddForce (float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddForceAtPosition (Vector3 f, Vector3 pos) { AddForceAtPosition(f, pos, ForceMode.Force); }
		public void AddForceAtPosition (Vector3 f, Vector3 pos, ForceMode mode) {
			AddForce(f, mode);
			Vector3 torque = Vector3.Cross(pos - transform.position, f);
			AddTorque(mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? torque / Time.fixedDeltaTime : torque);
		}
		public void AddRelativeForce (Vector3 f) { AddForce(transform.TransformDirection(f)); }
		public void AddRelativeForce (Vector3 f, ForceMode m) { AddForce(transform.TransformDirection(f), m); }
		public void AddTorque (Vector3 t) { if (!isKinematic) angularVelocity += t * Time.fixedDeltaTime / mass; }
		/// <summary>
		/// The mode is ignored here and torque always acts as ForceMode.Force divided by mass,
		/// whereas Unity honours the mode and uses the body's inertia tensor.
		/// </summary>
		public void AddTorque (Vector3 t, ForceMode m) { AddTorque(t); }
		public void AddExplosionForce (float force, Vector3 pos, float radius) { AddExplosionForce(force, pos, radius, 0, ForceMode.Force); }
		public void AddExplosionForce (float force, Vector3 pos, float radius, float up) { AddExplosionForce(force, pos, radius, up, ForceMode.Force); }
		public void AddExplosionForce (float force, Vector3 pos, float radius, float up, ForceMode mode) {
			Vector3 d = transform.position - pos;
			float dist = d.magnitude;
			if (radius > 0 && dist > radius) return;
			float k = radius > 0 ? 1 - dist / radius : 1;
			AddForce((d.normalized + Vector3.up * up).normalized * force * k, mode);
		}
		/// <summary>
		/// Moves the transform at once; Unity moves a kinematic body to the position during the
		/// next physics step.
		/// </summary>
		public void MovePosition (Vector3 p) { transform.position = p; }
		public void MoveRotation (Quaternion q) { transform.rotation = q; }
		public void Sleep () { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
		/// <summary>
		/// Does nothing here, while Unity wakes a sleeping body; this stub has no sleep state, and
		/// Sleep only zeroes both velocities.
		/// </summary>
		public void WakeUp () { }
		internal void Simulate (float dt) {
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			if (drag > 0) velocity *= Math.Max(0, 1 - drag * dt);
			Vector3 v = velocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			transform.position += v * dt;
			// Any rotation freeze flag stops all rotation here, while Unity freezes each axis on
			// its own; angularDrag is never applied, unlike Unity.
			if (!freezeRotation && (constraints & RigidbodyConstraints.FreezeRotation) == 0 && angularVelocity.sqrMagnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * Mathf.Rad2Deg * dt, angularVelocity) * transform.rotation;
		}
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct ContactPoint {
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int AllLayers = ~0;
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		internal static void Reset () { touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }

		static List<Collider> all = new List<Collider>();
		static int allVersion = -1;
		static List<Collider> Colliders (int mask) {
			if (allVersion != Engine.version) {
				all = Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().ToList();
				allVersion = Engine.version;
			}
			return all.Where(c => c.enabled && !c.destroyed && (mask & (1 << c.gameObject.layer)) != 0).ToList();
		}

		internal static bool RayBox (Ray r, Bounds b, out float dist, out Vector3 normal) {
			float tmin = 0, tmax = float.MaxValue;
			normal = Vector3.up; dist = 0;
			Vector3 mn = b.min, mx = b.max;
			int axis = -1; float sign = 1;
			for (int i = 0; i < 3; i++) {
				float o = r.origin[i], d = r.direction[i];
				if (Math.Abs(d) < 1e-8f) { if (o < mn[i] || o > mx[i]) return false; continue; }
				float t1 = (mn[i] - o) / d, t2 = (mx[i] - o) / d, s = -1;
				if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; s = 1; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			dist = tmin;
			if (axis >= 0) { normal = Vector3.zero; normal[axis] = sign; } else normal = -r.direction;
			return true;
		}

		/// <summary>
		/// Hits come sorted nearest first here, whereas Unity gives RaycastAll hits in no
		/// guaranteed order.
		/// </summary>
		public static RaycastHit[] RaycastAll (Ray ray, float max, int mask) { return Cast(ray, 0, max, mask).ToArray(); }
		public static RaycastHit[] RaycastAll (Vector3 o, Vector3 d, float max, int mask) { return RaycastAll(new Ray(o, d), max, mask); }
		public static RaycastHit[] SphereCastAll (Ray ray, float radius, float max, int mask) { return Cast(ray, radius, max, mask).ToArray(); }

		static List<RaycastHit> Cast (Ray ray, float radius, float max, int mask) {
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(mask)) {
				float d; Vector3 n;
				// As in the engine, a collider that the cast starts inside is not hit.
				Bounds b = c.bounds;
				Vector3 lo = b.min, hi = b.max, o = ray.origin;
				if (o.x > lo.x && o.x < hi.x && o.y > lo.y && o.y < hi.y && o.z > lo.z && o.z < hi.z) continue;
				if (c.Cast(ray, radius, out d, out n) && d <= max)
					hits.Add(new RaycastHit { collider = c, distance = d, normal = n, point = ray.GetPoint(d) - n * radius });
			}
			return hits.OrderBy(h => h.distance).ToList();
		}

		public static bool Raycast (Vector3 o, Vector3 d) { RaycastHit h; return Raycast(new Ray(o, d), out h, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 o, Vector3 d, float max) { RaycastHit h; return Raycast(new Ray(o, d), out h, max, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 o, Vector3 d, float max, int mask) { RaycastHit h; return Raycast(new Ray(o, d), out h, max, mask); }
		public static bool Raycast (Vector3 o, Vector3 d, out RaycastHit h) { return Raycast(new Ray(o, d), out h, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 o, Vector3 d, out RaycastHit h, float max) { return Raycast(new Ray(o, d), out h, max, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 o, Vector3 d, out RaycastHit h, float max, int mask) { return Raycast(new Ray(o, d), out h, max, mask); }
		public static bool Raycast (Ray r, out RaycastHit h) { return Raycast(r, out h, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast (Ray r, out RaycastHit h, float max) { return Raycast(r, out h, max, DefaultRaycastLayers); }
		public static bool Raycast (Ray r, float max, int mask) { RaycastHit h; return Raycast(r, out h, max, mask); }
		public static bool Raycast (Ray r, out RaycastHit h, float max, int mask) {
			List<RaycastHit> hits = Cast(r, 0, max, mask);
			h = hits.FirstOrDefault();
			return hits.Count > 0;
		}
		public static bool SphereCast (Vector3 o, float radius, Vector3 d, out RaycastHit h) { return SphereCast(new Ray(o, d), radius, out h, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool SphereCast (Vector3 o, float radius, Vector3 d, out RaycastHit h, float max) { return SphereCast(new Ray(o, d), radius, out h, max, DefaultRaycastLayers); }
		public static bool SphereCast (Vector3 o, float radius, Vector3 d, out RaycastHit h, float max, int mask) { return SphereCast(new Ray(o, d), radius, out h, max, mask); }
		public static bool SphereCast (Ray r, float radius, out RaycastHit h) { return SphereCast(r, radius, out h, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool SphereCast (Ray r, float radius, out RaycastHit h, float max) { return SphereCast(r, radius, out h, max, DefaultRaycastLayers); }
		public static bool SphereCast (Ray r, float radius, out RaycastHit h, float max, int mask) {
			List<RaycastHit> hits = Cast(r, radius, max, mask);
			h = hits.FirstOrDefault();
			return hits.Count > 0;
		}
		public static Collider[] OverlapSphere (Vector3 p, float radius) { return OverlapSphere(p, radius, AllLayers); }
		public static Collider[] OverlapSphere (Vector3 p, float radius, int mask) {
			return Colliders(mask).Where(c => (c.bounds.ClosestPoint(p) - p).sqrMagnitude <= radius * radius).ToArray();
		}
		public static bool Linecast (Vector3 a, Vector3 b) { return Raycast(a, b - a, (b - a).magnitude); }
		public static bool Linecast (Vector3 a, Vector3 b, int mask) { return Raycast(a, b - a, (b - a).magnitude, mask); }
		public static bool Linecast (Vector3 a, Vector3 b, out RaycastHit h) { return Raycast(a, b - a, out h, (b - a).magnitude); }
		public static bool Linecast (Vector3 a, Vector3 b, out RaycastHit h, int mask) { return Raycast(a, b - a, out h, (b - a).magnitude, mask); }
		/// <summary>
		/// Does nothing here, so the pair still overlaps and gets contact messages, whereas Unity
		/// stops the two colliders from colliding.
		/// </summary>
		public static void IgnoreCollision (Collider a, Collider b) { }
		public static void IgnoreCollision (Collider a, Collider b, bool ignore) { }

		/// <summary>One physics step: bodies move, then contacts are told by message.</summary>
		internal static void Simulate (float dt) {
			foreach (Rigidbody r in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
				if (!r.destroyed) r.Simulate(dt);
			List<Collider> all = Colliders(AllLayers);
			// Each collider's body and bounds once a step, not once a pair.
			Rigidbody[] body = all.Select(c => c.attachedRigidbody).ToArray();
			Bounds[] box = all.Select(c => c.bounds).ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = body[i], rb = body[j];
					// Only pairs with no body or one shared body are skipped, so a kinematic body
					// against a static or kinematic collider still gets OnCollision messages here;
					// Unity sends none for such pairs by default.
					if (ra == null && rb == null || ra != null && ra == rb) continue;
					if (box[i].Intersects(box[j])) now.Add(Tuple.Create(a, b));
				}
			foreach (var p in now) Contact(p, touching.Contains(p) ? "Stay" : "Enter");
			foreach (var p in touching.ToList()) if (!now.Contains(p)) Contact(p, "Exit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Contact (Tuple<Collider, Collider> p, string phase) {
			Collider a = p.Item1, b = p.Item2;
			if (a.destroyed || b.destroyed || a.gameObject == null || b.gameObject == null) return;
			if (a.isTrigger || b.isTrigger) {
				Tell(a, "OnTrigger" + phase, b);
				Tell(b, "OnTrigger" + phase, a);
			} else {
				Tell(a, "OnCollision" + phase, Hit(a, b));
				Tell(b, "OnCollision" + phase, Hit(b, a));
			}
		}

		static Collision Hit (Collider self, Collider other) {
			Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
			Vector3 rel = (ro == null ? Vector3.zero : ro.velocity) - (rs == null ? Vector3.zero : rs.velocity);
			Vector3 point = other.bounds.ClosestPoint(self.bounds.center);
			return new Collision { collider = other, relativeVelocity = rel,
				contacts = new[] { new ContactPoint { point = point, normal = (self.bounds.center - point).normalized, thisCollider = self, otherCollider = other } } };
		}

		static void Tell (Collider c, string message, object arg) {
			Engine.Send(c.gameObject, message, arg, true);
			Rigidbody r = c.attachedRigidbody;
			if (r != null && r.gameObject != c.gameObject) Engine.Send(r.gameObject, message, arg, true);
		}
	}
}
