// Stand-in for the Unity engine (UnityEngine): legacy animation with blank clips for missing
// art, audio, rendering, lights, cameras, particles, terrain and quality settings as plain values
// that the code sets and reads, PlayerPrefs kept in a file, and a Microphone with one stand-in
// device whose recording is a silent clip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend, Additive }

	public class AnimationClip : Object {
		public float length = 1;
		public WrapMode wrapMode;
	}

	[Serializable]
	public class AnimationState {
		public string name = "";
		public AnimationClip clip;
		public float speed = 1, time, weight, length = 1;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		public void AddMixingTransform (Transform t) { }
		public void AddMixingTransform (Transform t, bool recursive) { }
	}

	public class Animation : Behaviour, IEnumerable {
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public List<AnimationState> states = new List<AnimationState>();
		readonly List<string> queued = new List<string>();

		/// <summary>The state of a clip; a name without a clip gets a blank 1 s clip.</summary>
		public AnimationState this[string name] {
			// Unlike Unity, whose indexer gives null for a name with no clip, this stub adds and
			// returns a new state, so every later lookup of that name finds it.
			get {
				AnimationState s = states.FirstOrDefault(x => x.name == name);
				if (s == null) {
					s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
					states.Add(s);
				}
				return s;
			}
		}
		public IEnumerator GetEnumerator () { return states.ToList().GetEnumerator(); }
		public void AddClip (AnimationClip c, string name) { AnimationState s = this[name]; s.clip = c; s.length = c.length; }
		public int GetClipCount () { return states.Count; }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying (string name) { return states.Any(s => s.name == name && s.enabled); }
		public bool Play () { return clip != null && Play(clip.name); }
		public bool Play (string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play (string name, PlayMode mode) {
			AnimationState s = this[name];
			foreach (AnimationState o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.weight = 0; }
			if (!s.enabled) s.time = 0;
			s.enabled = true; s.weight = 1;
			// Always true in this stub, even for a state whose clip is blank; Unity returns false
			// when the animation cannot be played.
			return true;
		}
		public void CrossFade (string name) { Play(name); }
		/// <summary>
		/// The fade time is ignored: this stub switches at once, while Unity blends the weights
		/// over that time.
		/// </summary>
		public void CrossFade (string name, float fade) { Play(name); }
		public void CrossFade (string name, float fade, PlayMode mode) { Play(name, mode); }
		public void Blend (string name) { Blend(name, 1); }
		public void Blend (string name, float weight) { AnimationState s = this[name]; s.enabled = true; s.weight = weight; }
		public void Blend (string name, float weight, float fade) { Blend(name, weight); }
		public AnimationState CrossFadeQueued (string name) { return Queue(name); }
		public AnimationState CrossFadeQueued (string name, float fade) { return Queue(name); }
		public AnimationState CrossFadeQueued (string name, float fade, QueueMode q) { return q == QueueMode.PlayNow ? Start(name) : Queue(name); }
		public AnimationState PlayQueued (string name) { return Queue(name); }
		public AnimationState PlayQueued (string name, QueueMode q) { return q == QueueMode.PlayNow ? Start(name) : Queue(name); }
		AnimationState Start (string name) { Play(name); return this[name]; }
		AnimationState Queue (string name) {
			if (!isPlaying) return Start(name);
			queued.Add(name);
			return this[name];
		}
		public void Stop () { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } queued.Clear(); }
		public void Stop (string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0; }
		public void Rewind () { foreach (AnimationState s in states) s.time = 0; }
		public void Rewind (string name) { this[name].time = 0; }
		public void Sample () { }

		internal static void Advance (float dt) {
			foreach (Animation a in Engine.FindAll(typeof(Animation)).Cast<Animation>()) a.Tick(dt);
		}
		void Tick (float dt) {
			foreach (AnimationState s in states.ToList()) {
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong) { if (s.length > 0 && s.time >= s.length) s.time %= s.length; }
				else if (w == WrapMode.ClampForever) { if (s.time > s.length) s.time = s.length; }
				else if (s.time >= s.length || s.time < 0) {
					s.enabled = false; s.time = 0;
					if (queued.Count > 0 && !isPlaying) { string n = queued[0]; queued.RemoveAt(0); Play(n); }
				}
			}
		}
	}

	public class AudioClip : Object {
		public float length;
		public int samples, channels = 1, frequency = 44100;
		internal float[] data;
		public static AudioClip Create (string name, int samples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, samples = samples, channels = channels, frequency = frequency, length = samples / (float)frequency, data = new float[samples * channels] };
		}
		public bool GetData (float[] d, int offset) { if (data != null) Array.Copy(data, offset, d, 0, Math.Min(d.Length, data.Length - offset)); return true; }
		public bool SetData (float[] d, int offset) { if (data != null) Array.Copy(d, 0, data, offset, Math.Min(d.Length, data.Length - offset)); return true; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500, spatialBlend;
		public bool loop, mute, playOnAwake = true;
		public float time;
		internal float startedAt = -1;
		/// <summary>What was played, newest last (clip names).</summary>
		public List<string> played = new List<string>();
		public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Time.time - startedAt < clip.length / Math.Max(0.01f, Math.Abs(pitch))); } }
		public void Play () { startedAt = Time.time; if (clip != null) played.Add(clip.name); }
		/// <summary>
		/// Both this and PlayDelayed ignore the delay and start at once, unlike Unity, which waits
		/// that long.
		/// </summary>
		public void Play (ulong delay) { Play(); }
		public void PlayDelayed (float delay) { Play(); }
		public void Stop () { startedAt = -1; }
		public void Pause () { startedAt = -1; }
		public void PlayOneShot (AudioClip c) { PlayOneShot(c, 1); }
		public void PlayOneShot (AudioClip c, float volumeScale) { if (c != null) played.Add(c.name); }
	}
	public class AudioListener : Behaviour {
		public static float volume = 1;
		public static bool pause;
	}

	public class Texture : Object {
		public int width = 64, height = 64;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public class Texture2D : Texture {
		public Texture2D () { }
		public Texture2D (int w, int h) { width = w; height = h; }
		/// <summary>
		/// SetPixel and Apply keep no pixels in this stub; Unity stores the color and uploads it on
		/// Apply.
		/// </summary>
		public void SetPixel (int x, int y, Color c) { }
		public void Apply () { }
	}
	public class Shader : Object {
		/// <summary>
		/// Always gives a shader here, even for an unknown name, where Unity gives null.
		/// </summary>
		public static Shader Find (string name) { return new Shader { name = name }; }
	}
	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material () { }
		/// <summary>
		/// Copies only color, texture, shader and name, so values from SetFloat and SetColor stay
		/// behind, unlike Unity, which copies all properties.
		/// </summary>
		public Material (Material m) { color = m.color; mainTexture = m.mainTexture; shader = m.shader; name = m.name; }
		public Material (Shader s) { shader = s; }
		public void SetFloat (string n, float v) { floats[n] = v; }
		public float GetFloat (string n) { float v; return floats.TryGetValue(n, out v) ? v : 0; }
		public void SetColor (string n, Color c) { colors[n] = c; if (n == "_Color") color = c; }
		public Color GetColor (string n) { Color c; return colors.TryGetValue(n, out c) ? c : n == "_Color" ? color : Color.white; }
		public void SetTexture (string n, Texture t) { if (n == "_MainTex") mainTexture = t; }
		/// <summary>
		/// Always true in this stub; Unity answers from the material's shader.
		/// </summary>
		public bool HasProperty (string n) { return true; }
	}

	public class Renderer : Component {
		public bool enabled = true, castShadows = true, receiveShadows = true;
		public int lightmapIndex = -1;
		public Material[] sharedMaterials = { new Material() };
		public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; } }
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
		/// <summary>
		/// A box at the position with the world scale as its size, not the world-space bounds of
		/// the drawn mesh as in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer {
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
	}
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }
	public class LineRenderer : Renderer {
		public void SetPosition (int i, Vector3 p) { }
		public void SetVertexCount (int n) { }
		public void SetWidth (float a, float b) { }
	}
	public class TrailRenderer : Renderer { public float time = 1; }

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour {
		public float intensity = 1, range = 10, spotAngle = 30, shadowStrength = 1;
		public Color color = Color.white;
		public LightType type = LightType.Point;
		public LightShadows shadows;
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour {
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth, orthographicSize = 5, aspect = 16f / 9;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
		/// <summary>
		/// Unity's current is the camera rendering at the moment, null outside rendering; this stub
		/// gives main.
		/// </summary>
		public static Camera current { get { return main; } }
		/// <summary>A simple perspective: screen pixels from the bottom left, z = distance along the view.</summary>
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 l = transform.InverseTransformPoint(p);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			if (Math.Abs(l.z) < 1e-5f) l.z = 1e-5f;
			return new Vector3(Screen.width / 2f + l.x / l.z * f, Screen.height / 2f + l.y / l.z * f, l.z);
		}
		public Ray ScreenPointToRay (Vector3 s) {
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 d = new Vector3((s.x - Screen.width / 2f) / f, (s.y - Screen.height / 2f) / f, 1);
			return new Ray(transform.position, transform.TransformDirection(d));
		}
		public Vector3 ScreenToWorldPoint (Vector3 s) { return ScreenPointToRay(s).GetPoint(s.z); }
		public Vector3 WorldToViewportPoint (Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
	}

	public class ParticleSystem : Component {
		public float emissionRate = 10, startSize = 1, startSpeed = 5, startLifetime = 5, duration = 5;
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public Color startColor = Color.white;
		bool playing = true;
		public bool isPlaying { get { return playing; } }
		public void Play () { playing = true; }
		public void Stop () { playing = false; }
		public void Clear () { }
		public void Emit (int n) { }
	}
	public class ParticleEmitter : Component {
		public bool emit = true;
		public float minEmission, maxEmission, minSize, maxSize, minEnergy, maxEnergy;
		public void Emit () { }
		public void Emit (int n) { }
		public void ClearParticles () { }
	}
	public class ParticleAnimator : Component { public bool autodestruct; }

	public class TerrainData : Object { public Vector3 size = new Vector3(500, 100, 500); }
	public class Terrain : Behaviour {
		public float basemapDistance = 1000, heightmapPixelError = 5, detailObjectDistance = 80, detailObjectDensity = 1, treeDistance = 5000, treeBillboardDistance = 50;
		public TerrainData terrainData = new TerrainData();
		public static Terrain activeTerrain { get { return Object.FindObjectOfType<Terrain>(); } }
		/// <summary>
		/// Gives the terrain object's height at any point; Unity samples the heightmap there.
		/// </summary>
		public float SampleHeight (Vector3 p) { return transform.position.y; }
	}

	public enum ShadowProjection { CloseFit, StableFit }
	public static class QualitySettings {
		public static int vSyncCount, antiAliasing, masterTextureLimit, pixelLightCount = 4;
		public static float shadowDistance = 150, lodBias = 1;
		public static ShadowProjection shadowProjection;
		static int level = 3;
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static void SetQualityLevel (int l) { level = l; }
		/// <summary>
		/// Only the index changes here and the other settings keep their values, while Unity
		/// applies the chosen level's settings.
		/// </summary>
		public static void SetQualityLevel (int l, bool expensive) { level = l; }
		public static int GetQualityLevel () { return level; }
	}
	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
	public static class RenderSettings {
		public static Color ambientLight = Color.gray, fogColor = Color.gray;
		public static bool fog;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300;
		public static Material skybox;
		public static FogMode fogMode = FogMode.ExponentialSquared;
	}

	public static class Resources {
		/// <summary>
		/// Always null in this stub, so every load finds nothing; Unity returns the asset at that
		/// path in a Resources folder.
		/// </summary>
		public static Object Load (string path) { return null; }
		public static T Load<T> (string path) where T : Object { return null; }
		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation(); }
	}
	public class AsyncOperation : YieldInstruction { public bool isDone = true; }

	/// <summary>PlayerPrefs, kept in one file so that a restart sees what was saved.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values;
		static string file;
		/// <summary>The file: PLAYERPREFS_FILE, else playerprefs.txt in the user's folder.</summary>
		public static string path {
			get { return file ?? (file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs.txt")); }
			set { file = value; values = null; }
		}
		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path)) {
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string k = Unescape(p[1]), v = Unescape(p[2]);
						values[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				return values;
			}
		}
		static string Escape (string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape (string s) {
			return System.Text.RegularExpressions.Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
		}
		public static void Save () {
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
			File.WriteAllLines(path, Values.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t" +
				Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
		/// <summary>
		/// Each set writes the whole file at once; Unity keeps changes in memory until Save or
		/// quitting.
		/// </summary>
		static void Put (string k, object v) { Values[k] = v; Save(); }
		public static void SetInt (string k, int v) { Put(k, v); }
		public static void SetFloat (string k, float v) { Put(k, v); }
		public static void SetString (string k, string v) { Put(k, v); }
		public static int GetInt (string k) { return GetInt(k, 0); }
		public static int GetInt (string k, int d) { object v; return Values.TryGetValue(k, out v) && v is int ? (int)v : d; }
		public static float GetFloat (string k) { return GetFloat(k, 0); }
		public static float GetFloat (string k, float d) { object v; return Values.TryGetValue(k, out v) && v is float ? (float)v : d; }
		public static string GetString (string k) { return GetString(k, ""); }
		public static string GetString (string k, string d) { object v; return Values.TryGetValue(k, out v) && v is string ? (string)v : d; }
		public static bool HasKey (string k) { return Values.ContainsKey(k); }
		public static void DeleteKey (string k) { if (Values.Remove(k)) Save(); }
		public static void DeleteAll () { Values.Clear(); Save(); }
	}

	/// <summary>One stand-in recording device; a recording is a silent clip at the asked rate.</summary>
	public static class Microphone {
		public const string device = "Stand-in Microphone";
		static readonly Dictionary<string, float> recording = new Dictionary<string, float>();
		internal static void Reset () { recording.Clear(); }
		public static string[] devices { get { return new[] { device }; } }
		public static AudioClip Start (string name, bool loop, int seconds, int frequency) {
			recording[name ?? device] = Time.time;
			return AudioClip.Create("Microphone", seconds * frequency, 1, frequency, false);
		}
		public static void End (string name) { recording.Remove(name ?? device); }
		public static bool IsRecording (string name) { return recording.ContainsKey(name ?? device); }
		public static int GetPosition (string name) { float t; return recording.TryGetValue(name ?? device, out t) ? (int)((Time.time - t) * 44100) : 0; }
		/// <summary>
		/// Fixed limits in this stub; Unity gives the device's own range, with zero for both when
		/// it supports any rate.
		/// </summary>
		public static void GetDeviceCaps (string name, out int min, out int max) { min = 8000; max = 48000; }
	}
}
