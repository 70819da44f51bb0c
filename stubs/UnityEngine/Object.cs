// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, behaviours and
// the transform hierarchy. Destroyed objects compare equal to null, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		static int nextId = 1;
		internal int id = nextId++;
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }
		public int GetInstanceID () { return id; }
		public override string ToString () { return name + " (" + GetType().Name + ")"; }

		static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) {
			if (IsNull(a)) return IsNull(b);
			if (IsNull(b)) return false;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull(o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode () { return id; }

		public static Object Instantiate (Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Clone(original, null, null); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, rotation); }
		public static void Destroy (Object o) { Destroy(o, 0); }
		public static void Destroy (Object o, float delay) { Engine.Destroy(o, delay); }
		public static void DestroyImmediate (Object o) { Engine.DestroyNow(o); }
		/// <summary>
		/// The allowAssets argument is ignored here, whereas Unity refuses to destroy an asset
		/// unless it is true.
		/// </summary>
		public static void DestroyImmediate (Object o, bool allowAssets) { Engine.DestroyNow(o); }
		public static void DontDestroyOnLoad (Object o) {
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static T[] FindObjectsOfType<T> () where T : Object { return Engine.FindAll(typeof(T)).Cast<T>().ToArray(); }
		/// <summary>The array is of the asked type, so callers may cast it (as sc_explosao does).</summary>
		public static Object[] FindObjectsOfType (Type t) {
			Object[] all = Engine.FindAll(t).ToArray();
			var a = (Object[])Array.CreateInstance(t, all.Length);
			Array.Copy(all, a, all.Length);
			return a;
		}
		public static T FindObjectOfType<T> () where T : Object { return Engine.FindAll(typeof(T)).Cast<T>().FirstOrDefault(); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keep, prefab;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject () : this("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Engine.Register(this);
		}
		public GameObject (string name, params Type[] types) : this(name) { foreach (Type t in types) AddComponent(t); }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive (bool value) {
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, activeInHierarchy);
		}
		/// <summary>
		/// Compares the strings only, so a tag that is not defined just gives false here, unlike
		/// Unity, which logs an error for an undefined tag.
		/// </summary>
		public bool CompareTag (string t) { return tag == t; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type t) { return Engine.AddComponent(this, t); }
		public T GetComponent<T> () { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent (Type t) { foreach (Component c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public Component GetComponent (string type) { foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c; return null; }
		public T[] GetComponents<T> () { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public Component[] GetComponents (Type t) { return components.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T> () { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren (Type t) {
			if (!activeInHierarchy) return null;
			Component c = GetComponent(t);
			if (c != null) return c;
			foreach (Transform ch in transform.children) { c = ch.gameObject.GetComponentInChildren(t); if (c != null) return c; }
			return null;
		}
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		void Collect<T> (List<T> list, bool inactive) {
			if (!inactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform ch in transform.children) ch.gameObject.Collect(list, inactive);
		}
		public T GetComponentInParent<T> () { for (Transform t = transform; t != null; t = t.parent) { T c = t.GetComponent<T>(); if (c != null) return c; } return default(T); }

		public void SendMessage (string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, SendMessageOptions o) { SendMessage(method, null, o); }
		/// <summary>
		/// The options argument is ignored here; in Unity, RequireReceiver logs an error when no
		/// component on the object has the method.
		/// </summary>
		public void SendMessage (string method, object value, SendMessageOptions o) { Engine.Send(this, method, value, false); }
		public void BroadcastMessage (string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage (string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage (string method, SendMessageOptions o) { BroadcastMessage(method, null, o); }
		/// <summary>
		/// As with SendMessage, the options argument is ignored here, while Unity reports a missing
		/// receiver under RequireReceiver.
		/// </summary>
		public void BroadcastMessage (string method, object value, SendMessageOptions o) {
			if (!activeInHierarchy) return;
			Engine.Send(this, method, value, false);
			foreach (Transform ch in transform.children.ToArray()) ch.gameObject.BroadcastMessage(method, value, o);
		}
		/// <summary>
		/// The options argument is ignored here too, unlike Unity, where RequireReceiver reports a
		/// message no object on the path receives.
		/// </summary>
		public void SendMessageUpwards (string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) {
			for (Transform t = transform; t != null; t = t.parent) Engine.Send(t.gameObject, method, value, false);
		}

		public static GameObject Find (string name) {
			if (name.Contains("/")) {
				string[] parts = name.TrimStart('/').Split('/');
				foreach (GameObject g in Engine.Live()) if (g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy) {
					Transform t = g.transform.Find(string.Join("/", parts.Skip(1)));
					if (parts.Length == 1) return g;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public override string name { get { return go == null ? base.name : go.name; } set { if (go != null) go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag (string t) { return go.tag == t; }
		public T GetComponent<T> () { return go.GetComponent<T>(); }
		public Component GetComponent (Type t) { return go.GetComponent(t); }
		public Component GetComponent (string t) { return go.GetComponent(t); }
		public T[] GetComponents<T> () { return go.GetComponents<T>(); }
		public Component[] GetComponents (Type t) { return go.GetComponents(t); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren (Type t) { return go.GetComponentInChildren(t); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T>(); }
		public void SendMessage (string m) { go.SendMessage(m); }
		public void SendMessage (string m, object v) { go.SendMessage(m, v); }
		public void SendMessage (string m, SendMessageOptions o) { go.SendMessage(m, o); }
		public void SendMessage (string m, object v, SendMessageOptions o) { go.SendMessage(m, v, o); }
		public void BroadcastMessage (string m) { go.BroadcastMessage(m); }
		public void BroadcastMessage (string m, object v) { go.BroadcastMessage(m, v); }
		public void BroadcastMessage (string m, object v, SendMessageOptions o) { go.BroadcastMessage(m, v, o); }
		public void BroadcastMessage (string m, SendMessageOptions o) { go.BroadcastMessage(m, o); }
	}

	public class Behaviour : Component {
		internal bool enabledFlag = true;
		public bool enabled {
			get { return enabledFlag; }
			set {
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (go != null && go.activeInHierarchy && !go.prefab && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public bool useGUILayout = true;
		public static void print (object message) { Debug.Log(message); }
		public void Invoke (string method, float time) { Engine.AddInvoke(this, method, time, -1); }
		public void InvokeRepeating (string method, float time, float rate) { Engine.AddInvoke(this, method, time, rate); }
		public void CancelInvoke () { Engine.CancelInvoke(this, null); }
		public void CancelInvoke (string method) { Engine.CancelInvoke(this, method); }
		public bool IsInvoking () { return Engine.IsInvoking(this, null); }
		public bool IsInvoking (string method) { return Engine.IsInvoking(this, method); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine (string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine (string method, object value) {
			var r = Engine.Invoke(this, method, value == null ? new object[0] : new[] { value }) as IEnumerator;
			return r == null ? null : Engine.StartCoroutine(this, r, method);
		}
		public void StopCoroutine (string method) { Engine.StopCoroutines(this, method); }
		public void StopCoroutine (Coroutine c) { if (c != null) c.stopped = true; }
		public void StopAllCoroutines () { Engine.StopCoroutines(this, null); }
	}

	public class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string method;
		internal bool stopped, done;
		internal object waiting;
	}
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		Vector3 lp = Vector3.zero, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		// World values are cached until any transform changes (version counts the changes).
		static int version;
		int cached = -1;
		Vector3 wp, ws;
		Quaternion wr;
		public Vector3 localPosition { get { return lp; } set { lp = value; version++; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; version++; } }
		public Vector3 localScale { get { return ls; } set { ls = value; version++; } }
		void World () {
			if (cached == version) return;
			if (parentT == null) { wp = lp; wr = lr; ws = ls; }
			else {
				parentT.World();
				wr = parentT.wr * lr;
				ws = Vector3.Scale(parentT.ws, ls);
				wp = parentT.wp + parentT.wr * Vector3.Scale(parentT.ws, lp);
			}
			cached = version;
		}

		public Transform parent {
			get { return parentT; }
			set { SetParent(value, true); }
		}
		public void SetParent (Transform p) { SetParent(p, true); }
		public void SetParent (Transform p, bool worldPositionStays) {
			Vector3 pos = position; Quaternion rot = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			version++;
			if (p != null) p.children.Add(this);
			// Only world position and rotation are kept here; Unity also changes localScale so
			// that the world scale stays, which this stub does not do.
			if (worldPositionStays) { position = pos; rotation = rot; }
		}
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int i) { return children[i]; }
		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }
		public void DetachChildren () { foreach (Transform c in children.ToList()) c.parent = null; }
		public Transform Find (string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild (string n) { return Find(n); }
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }

		public Vector3 lossyScale { get { World(); return ws; } }
		public Vector3 position {
			get { World(); return wp; }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { World(); return wr; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint (float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint (Vector3 p) {
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 TransformDirection (float x, float y, float z) { return rotation * new Vector3(x, y, z); }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public Vector3 InverseTransformDirection (float x, float y, float z) { return InverseTransformDirection(new Vector3(x, y, z)); }
		public void Translate (Vector3 d) { Translate(d, Space.Self); }
		public void Translate (Vector3 d, Space s) { position += s == Space.Self ? TransformDirection(d) : d; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate (float x, float y, float z, Space s) { Translate(new Vector3(x, y, z), s); }
		public void Rotate (Vector3 e) { Rotate(e, Space.Self); }
		public void Rotate (Vector3 e, Space s) {
			Quaternion q = Quaternion.Euler(e);
			if (s == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate (float x, float y, float z, Space s) { Rotate(new Vector3(x, y, z), s); }
		public void Rotate (Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate (Vector3 axis, float angle, Space s) {
			if (s == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt (Transform t) { LookAt(t.position); }
		public void LookAt (Vector3 p) { LookAt(p, Vector3.up); }
		public void LookAt (Vector3 p, Vector3 up) { if (p != position) rotation = Quaternion.LookRotation(p - position, up); }
	}

	[AttributeUsage(AttributeTargets.Method)] public sealed class RPC : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent (Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menu) { } }
	[AttributeUsage(AttributeTargets.Field)] public abstract class PropertyAttribute : Attribute { }
	public class ScriptableObject : Object { }
}
