// Stand-in for the Unity engine (UnityEngine): the player loop that the engine runs. It keeps the
// scene's objects, sends the script messages by reflection (Awake, OnEnable, Start, FixedUpdate,
// Update, LateUpdate, OnGUI, OnDisable, OnDestroy ...), runs coroutines and Invoke, destroys at
// the end of the frame, copies object trees for Instantiate and loads the registered scenes.
// The start program (play) and the tests drive it through the public members of Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Component> toAwake = new List<Component>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int loadedLevel = -1;
		static int pendingLevel = -1;
		static bool loading;
		static float fixedAccum;
		internal static readonly List<Action> nextFrame = new List<Action>();
		/// <summary>Where Debug.Log and the engine's own lines go.</summary>
		public static TextWriter output = Console.Out;
		/// <summary>Exceptions thrown by scripts (the engine logs them and goes on).</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool quit;

		class InvokeEntry { public MonoBehaviour mb; public string method; public float due, rate; }

		/// <summary>Forgets every object, scene and timer: a fresh start of the engine.</summary>
		public static void Reset () {
			foreach (GameObject g in objects.ToList()) g.destroyed = true;
			objects.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear(); toAwake.Clear(); nextFrame.Clear();
			scenes.Clear(); errors.Clear();
			loadedLevel = -1; pendingLevel = -1; loading = false; quit = false; fixedAccum = 0;
			Time.Reset(); Input.Reset(); GUI.Reset(); Network.Reset(); Physics.Reset(); Microphone.Reset();
			Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
		}

		public static void AddScene (string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static int SceneIndex (string name) { return scenes.FindIndex(s => s.Key == name); }
		public static IEnumerable<string> SceneNames () { return scenes.Select(s => s.Key); }
		/// <summary>The scene's root objects, in the order they were made.</summary>
		public static List<GameObject> Roots () { return Live().Where(g => g.transform.parent == null).ToList(); }

		/// <summary>Marks an object tree as a prefab: kept out of the scene, copied by Instantiate.</summary>
		public static GameObject MakePrefab (GameObject g) {
			version++;
			foreach (Transform t in Tree(g.transform)) { t.gameObject.prefab = true; toAwake.RemoveAll(c => c.go == t.gameObject); }
			return g;
		}

		static IEnumerable<Transform> Tree (Transform t) {
			yield return t;
			foreach (Transform c in t.children.ToList()) foreach (Transform d in Tree(c)) yield return d;
		}

		/// <summary>Counts the changes to the set of live objects, components and their active state.</summary>
		internal static int version;
		internal static void Register (GameObject g) { objects.Add(g); version++; }
		static List<GameObject> live = new List<GameObject>();
		static int liveVersion = -1;
		internal static IEnumerable<GameObject> Live () {
			if (liveVersion != version) { live = objects.Where(g => !g.destroyed && !g.prefab).ToList(); liveVersion = version; }
			return live;
		}
		internal static IEnumerable<Object> FindAll (Type t) {
			if (t == typeof(GameObject)) return Live().Where(g => g.activeInHierarchy).Cast<Object>().ToList();
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => t.IsInstanceOfType(c) && !c.destroyed
				&& (!(c is Behaviour) || ((Behaviour)c).enabled)).Cast<Object>().ToList();
		}

		internal static Component AddComponent (GameObject g, Type t) {
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = g;
			g.components.Add(c);
			version++;
			if (g.prefab) return c;
			if (loading) toAwake.Add(c);
			else if (g.activeInHierarchy) Wake(c);
			return c;
		}

		static void Wake (Component c) {
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Call(c, "Awake");
			if (c is Behaviour && ((Behaviour)c).enabled && !c.destroyed) Call(c, "OnEnable");
		}

		internal static void ActiveChanged (GameObject g, bool active) {
			version++;
			if (g.prefab || loading) return;
			foreach (Transform t in Tree(g.transform)) {
				if (t.gameObject != g && !t.gameObject.activeSelf) continue;
				foreach (Component c in t.gameObject.components.ToList()) {
					if (active) { if (!c.awoken) Wake(c); else if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable"); }
					else if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable");
				}
			}
			if (!active) coroutines.RemoveAll(r => r.owner.go != null && !r.owner.go.activeInHierarchy);
		}

		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		static MethodInfo Find (Type t, string name, int args) {
			var key = Tuple.Create(t, name, args);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type b = t; b != null && m == null; b = b.BaseType)
				m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a script message on one component; a method returning IEnumerator runs as a coroutine.</summary>
		public static object Call (Component c, string name, params object[] args) {
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null && args.Length == 1) { m = Find(c.GetType(), name, 0); args = new object[0]; }
			return m == null ? null : Call(c, m, args);
		}

		/// <summary>Calls a method already found (an RPC); one returning IEnumerator runs as a coroutine.</summary>
		internal static object Call (Component c, MethodInfo m, object[] args) {
			object r = Run(c, m, args);
			if (r is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)r, m.Name);
			return r;
		}

		internal static object Invoke (Component c, string name, object[] args) {
			MethodInfo m = Find(c.GetType(), name, args.Length);
			return m == null ? null : Run(c, m, args);
		}

		static object Run (Component c, MethodInfo m, object[] args) {
			try {
				ParameterInfo[] ps = m.GetParameters();
				for (int i = 0; i < args.Length; i++)
					if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i]) && args[i] is IConvertible)
						args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
				return m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				LogError(e.InnerException);
			} catch (Exception e) when (e is ArgumentException || e is InvalidCastException || e is FormatException || e is OverflowException) {
				// A bad argument, or one that can't be converted to the parameter's type.
				LogError(e);
			}
			return null;
		}

		static void LogError (Exception e) {
			errors.Add(e);
			output.WriteLine("[error] " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim());
		}

		internal static void Send (GameObject g, string name, object value, bool toInactive) {
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour && !c.destroyed && (toInactive || g.activeInHierarchy))
					Call(c, name, value == null ? new object[0] : new[] { value });
		}

		/// <summary>Sends a message to every live script (OnLevelWasLoaded, network messages).</summary>
		public static void SendAll (string name, params object[] args) {
			foreach (GameObject g in Live()) if (g.activeInHierarchy)
				foreach (Component c in g.components.ToList()) if (c is MonoBehaviour && !c.destroyed) Call(c, name, args.ToArray());
		}

		static IEnumerable<MonoBehaviour> Running () {
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().ToList();
		}

		static void Each (string message) {
			foreach (MonoBehaviour b in Running())
				if (!b.destroyed && b.enabled && b.started && b.go.activeInHierarchy) Call(b, message);
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Step () {
			foreach (Action a in nextFrame.ToList()) { nextFrame.Remove(a); a(); }
			// The player window has focus from the start: sent once, before the first Start.
			if (Time.frameCount == 0) SendAll("OnApplicationFocus", true);
			foreach (MonoBehaviour b in Running())
				if (!b.destroyed && b.enabled && !b.started && b.awoken && b.go.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			fixedAccum += Time.deltaTime;
			while (fixedAccum >= Time.fixedDeltaTime - 1e-6f && Time.fixedDeltaTime > 0) {
				fixedAccum -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Each("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				Time.inFixed = false;
			}
			Each("Update");
			RunInvokes();
			RunCoroutines();
			Each("LateUpdate");
			Animation.Advance(Time.deltaTime);
			GUI.BeginFrame();
			Each("OnGUI");
			GUI.EndFrame();
			EndOfFrame();
			Input.EndFrame();
			Time.Advance();
		}

		static void EndOfFrame () {
			foreach (var d in toDestroy.ToList())
				if (d.Value <= Time.time + 1e-5f) { toDestroy.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel >= 0) { int l = pendingLevel; pendingLevel = -1; LoadNow(l, true); }
		}

		/// <summary>Loads a registered scene now: everything not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadNow (int level, bool sendLoaded) {
			foreach (GameObject g in Live().Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(g);
			toDestroy.RemoveAll(d => d.Key.destroyed);
			loadedLevel = level;
			loading = true;
			try { scenes[level].Value(); } finally { loading = false; }
			foreach (Component c in toAwake.ToList()) { toAwake.Remove(c); if (c.go.activeInHierarchy && !c.go.prefab) Wake(c); }
			output.WriteLine("[scene] loaded " + level + " \"" + scenes[level].Key + "\"");
			if (sendLoaded) SendAll("OnLevelWasLoaded", level);
		}

		internal static void LoadLevel (int level) { if (level >= 0 && level < scenes.Count) pendingLevel = level; else LogError(new ArgumentException("Level " + level + " is not in the build")); }
		internal static void LoadLevel (string name) { LoadLevel(scenes.FindIndex(s => s.Key == name)); }

		internal static void Destroy (Object o, float delay) {
			if (o == null) return;
			toDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + delay));
		}

		internal static void DestroyNow (Object o) {
			if (o == null) return;
			version++;
			var g = o as GameObject;
			if (g != null) {
				foreach (Transform t in Tree(g.transform).Reverse().ToList()) {
					foreach (Component c in t.gameObject.components.ToList()) Finish(c);
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				return;
			}
			var comp = o as Component;
			if (comp is Transform) { DestroyNow(comp.gameObject); return; }
			if (comp != null) { Finish(comp); comp.go.components.Remove(comp); return; }
			o.destroyed = true;
		}

		static void Finish (Component c) {
			if (c.destroyed) return;
			if (c.awoken && !c.go.prefab) {
				if (c is Behaviour && ((Behaviour)c).enabled && c.go.activeInHierarchy) Call(c, "OnDisable");
				Call(c, "OnDestroy");
			}
			c.destroyed = true;
			coroutines.RemoveAll(r => r.owner == c);
			invokes.RemoveAll(i => i.mb == c);
		}

		// ---- Instantiate ----
		internal static Object Clone (Object original, Vector3? pos, Quaternion? rot) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(root, map);
			copy.name = root.name + "(Clone)";
			if (pos.HasValue) { copy.transform.localPosition = pos.Value; copy.transform.localRotation = rot.Value; }
			else { copy.transform.localPosition = root.transform.position; copy.transform.localRotation = root.transform.rotation; }
			foreach (var pair in map.ToList()) if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			if (loading) toAwake.AddRange(map.Values.OfType<Component>());
			else foreach (Transform t in Tree(copy.transform)) if (t.gameObject.activeInHierarchy) foreach (Component c in t.gameObject.components.ToList()) Wake(c);
			return map[original];
		}

		static GameObject CloneTree (GameObject src, Dictionary<Object, Object> map) {
			var g = new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer; g.activeSelfFlag = src.activeSelfFlag;
			map[src] = g; map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				if (c is Behaviour) ((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children) CloneTree(ch.gameObject, map).transform.SetParent(g.transform, false);
			return g;
		}

		static readonly Assembly engine = typeof(Engine).Assembly;

		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool native = t.Assembly == engine;
					if (!native && !Serialized(f)) continue;
					if (f.IsInitOnly) continue;
					f.SetValue(to, CloneValue(f.GetValue(from), map, native));
				}
		}

		static bool Serialized (FieldInfo f) {
			if (f.IsNotSerialized) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return SerializableType(f.FieldType);
		}

		static bool SerializableType (Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t.IsValueType) return t.Assembly == engine || t.IsSerializable;
			return t.IsSerializable && t.IsClass && !typeof(IEnumerable).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object CloneValue (object v, Dictionary<Object, Object> map, bool native) {
			if (v == null) return null;
			var o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			if (v is Array) {
				var a = (Array)v;
				var n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CloneValue(a.GetValue(i), map, native), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CloneValue(e, map, native));
				return l;
			}
			if (t.IsSerializable && !(v is IEnumerable) && !(v is Delegate)) {
				object n = Activator.CreateInstance(t, true);
				for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
					foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && (native || Serialized(f))) f.SetValue(n, CloneValue(f.GetValue(v), map, native));
				return n;
			}
			return v;
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine (MonoBehaviour mb, IEnumerator r, string method) {
			var c = new Coroutine { routine = r, owner = mb, method = method };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume (Coroutine c) {
			try {
				if (c.stopped || !c.routine.MoveNext()) { Done(c); return; }
			} catch (Exception e) {
				LogError(e); Done(c); return;
			}
			object w = c.routine.Current;
			var ws = w as WaitForSeconds;
			c.waiting = ws != null ? (object)(Time.time + ws.seconds) : w;
		}

		static void Done (Coroutine c) { c.done = true; coroutines.Remove(c); }

		static void RunCoroutines () {
			foreach (Coroutine c in coroutines.ToList()) {
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.stopped || c.owner.destroyed) { Done(c); continue; }
				if (c.waiting is float && (float)c.waiting > Time.time + 1e-5f) continue;
				if (c.waiting is Coroutine && !((Coroutine)c.waiting).done) continue;
				Resume(c);
			}
		}

		internal static void StopCoroutines (MonoBehaviour mb, string method) {
			foreach (Coroutine c in coroutines.Where(c => c.owner == mb && (method == null || c.method == method)).ToList()) { c.stopped = true; Done(c); }
		}

		internal static void AddInvoke (MonoBehaviour mb, string method, float time, float rate) {
			invokes.Add(new InvokeEntry { mb = mb, method = method, due = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke (MonoBehaviour mb, string method) { invokes.RemoveAll(i => i.mb == mb && (method == null || i.method == method)); }
		internal static bool IsInvoking (MonoBehaviour mb, string method) { return invokes.Any(i => i.mb == mb && (method == null || i.method == method)); }

		static void RunInvokes () {
			foreach (InvokeEntry i in invokes.ToList()) {
				if (!invokes.Contains(i) || i.due > Time.time + 1e-5f) continue;
				if (i.mb.destroyed) { invokes.Remove(i); continue; }
				if (i.rate >= 0) i.due += Math.Max(i.rate, 1e-4f); else invokes.Remove(i);
				if (i.mb.go.activeInHierarchy) Call(i.mb, i.method);
			}
		}
	}

	/// <summary>
	/// Time here follows a fixed step, not a clock: each Step adds 0.02 × timeScale to time and
	/// 0.02 to realtimeSinceStartup, so ten frames at timeScale 0.5 move time by 0.1. Unity
	/// measures these from real frame durations.
	/// </summary>
	public static class Time {
		/// <summary>
		/// Advance never moves timeSinceLevelLoad and Reset never clears it, whereas Unity counts
		/// it from the last level load.
		/// </summary>
		public static float time, timeScale = 1, fixedDeltaTime = 0.02f, realtimeSinceStartup, timeSinceLevelLoad;
		public static int frameCount;
		internal static bool inFixed;
		public const float step = 0.02f;
		/// <summary>
		/// Inside FixedUpdate this gives fixedDeltaTime, as Unity does. Elsewhere it is always 0.02
		/// × timeScale, and smoothDeltaTime returns that same value without smoothing.
		/// </summary>
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : step * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// This is always 0.02 here; Unity reports the real time between frames.
		/// </summary>
		public static float unscaledDeltaTime { get { return step; } }
		internal static void Advance () { time += step * timeScale; realtimeSinceStartup += step; frameCount++; }
		internal static void Reset () { time = 0; timeScale = 1; fixedDeltaTime = 0.02f; realtimeSinceStartup = 0; frameCount = 0; }
	}

	public static class Debug {
		/// <summary>
		/// These write the message with a "[log]", "[warning]" or "[error]" prefix to
		/// Engine.output. Unity writes to its console and log with a stack trace.
		/// </summary>
		public static void Log (object message) { Engine.output.WriteLine("[log] " + message); }
		public static void LogWarning (object message) { Engine.output.WriteLine("[warning] " + message); }
		public static void LogError (object message) { Engine.output.WriteLine("[error] " + message); }
		/// <summary>
		/// DrawLine and DrawRay do nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 a, Vector3 b) { }
		public static void DrawLine (Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay (Vector3 a, Vector3 d) { }
		public static void DrawRay (Vector3 a, Vector3 d, Color c) { }
	}

	public static class Application {
		/// <summary>
		/// Engine.Step reads neither targetFrameRate nor runInBackground, so setting them changes
		/// nothing here, unlike in Unity.
		/// </summary>
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static readonly List<string> externalCalls = new List<string>();
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.loadedLevel < 0 ? "" : Engine.scenes[Engine.loadedLevel].Key; } }
		public static int levelCount { get { return Engine.scenes.Count; } }
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel (int level) { Engine.LoadLevel(level); }
		public static void LoadLevel (string name) { Engine.LoadLevel(name); }
		/// <summary>
		/// Quit only sets Engine.quit and prints "[quit]"; Unity closes the player.
		/// </summary>
		public static void Quit () { Engine.quit = true; Engine.output.WriteLine("[quit]"); }
		/// <summary>
		/// The script is recorded in externalCalls and printed, not run in a hosting web page as
		/// Unity does.
		/// </summary>
		public static void ExternalEval (string script) { externalCalls.Add(script); Engine.output.WriteLine("[external] " + script); }
	}
}
