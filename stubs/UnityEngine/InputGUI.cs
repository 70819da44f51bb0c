// Stand-in for the Unity engine (UnityEngine): Input as the start program sets it, the immediate
// GUI (every call is recorded with its rectangle and text; buttons, text fields and sliders answer
// what the start program clicked, typed or set), Screen and Cursor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode {
		None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		Mouse0, Mouse1, Mouse2
	}

	/// <summary>
	/// No device is read here: keys and buttons are only what Press, Hold and Release put in held.
	/// GetButton looks the name up directly, without the Input Manager's button-to-key mapping that
	/// Unity uses.
	/// </summary>
	public static class Input {
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), once = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> impulses = new HashSet<string>();
		public static Vector3 mousePosition;

		/// <summary>The engine's name of a key: "1" is Alpha1, "space" is Space, a KeyCode name stays.</summary>
		public static string KeyName (string name) {
			if (name.Length == 1 && char.IsDigit(name[0])) return "Alpha" + name;
			string compact = name.Replace(" ", "");
			KeyCode k;
			if (Enum.TryParse(compact, true, out k)) return k.ToString();
			if (compact.Equals("enter", StringComparison.OrdinalIgnoreCase)) return "Return";
			if (compact.Equals("ctrl", StringComparison.OrdinalIgnoreCase)) return "LeftControl";
			return name;
		}

		// Driven by the host.
		public static void Press (string name) { Hold(name); once.Add(KeyName(name)); }
		public static void Hold (string name) { string k = KeyName(name); if (held.Add(k)) down.Add(k); }
		public static void Release (string name) { string k = KeyName(name); if (held.Remove(k)) up.Add(k); }
		public static void SetAxis (string name, float value, bool impulse) { axes[name] = value; if (impulse) impulses.Add(name); }
		internal static void EndFrame () {
			down.Clear(); up.Clear();
			foreach (string k in once) { held.Remove(k); up.Add(k); }
			once.Clear();
			foreach (string a in impulses) axes[a] = 0;
			impulses.Clear();
		}
		internal static void Reset () { held.Clear(); down.Clear(); up.Clear(); once.Clear(); axes.Clear(); impulses.Clear(); mousePosition = Vector3.zero; }

		public static bool GetKey (KeyCode k) { return held.Contains(k.ToString()); }
		public static bool GetKey (string k) { return held.Contains(KeyName(k)); }
		public static bool GetKeyDown (KeyCode k) { return down.Contains(k.ToString()); }
		public static bool GetKeyDown (string k) { return down.Contains(KeyName(k)); }
		public static bool GetKeyUp (KeyCode k) { return up.Contains(k.ToString()); }
		public static bool GetKeyUp (string k) { return up.Contains(KeyName(k)); }
		public static bool GetButton (string b) { return held.Contains(b); }
		public static bool GetButtonDown (string b) { return down.Contains(b); }
		public static bool GetButtonUp (string b) { return up.Contains(b); }
		public static bool GetMouseButton (int i) { return held.Contains("Mouse" + i); }
		public static bool GetMouseButtonDown (int i) { return down.Contains("Mouse" + i); }
		public static bool GetMouseButtonUp (int i) { return up.Contains("Mouse" + i); }
		public static float GetAxis (string a) { float v; return axes.TryGetValue(a, out v) ? v : 0; }
		/// <summary>
		/// This returns the same value as GetAxis, exactly as SetAxis stored it. In Unity, GetAxis
		/// smooths keyboard axes and only GetAxisRaw is unsmoothed.
		/// </summary>
		public static float GetAxisRaw (string a) { return GetAxis(a); }
		public static bool anyKeyDown { get { return down.Count > 0; } }
	}

	public enum CursorLockMode { None, Locked, Confined }
	public static class Cursor {
		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public struct Resolution {
		public int width, height, refreshRate;
		public override string ToString () { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static bool fullScreen, lockCursor;
		/// <summary>
		/// This is a fixed list of five 60 Hz modes; Unity lists the monitor's modes. The overload
		/// that takes a rate ignores it.
		/// </summary>
		public static Resolution[] resolutions = {
			new Resolution { width = 800, height = 600, refreshRate = 60 },
			new Resolution { width = 1024, height = 768, refreshRate = 60 },
			new Resolution { width = 1280, height = 720, refreshRate = 60 },
			new Resolution { width = 1366, height = 768, refreshRate = 60 },
			new Resolution { width = 1920, height = 1080, refreshRate = 60 },
		};
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static void SetResolution (int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		public static void SetResolution (int w, int h, bool full, int rate) { SetResolution(w, h, full); }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[Serializable]
	public class GUIStyleState {
		public Color textColor = Color.black;
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle {
		public string name = "";
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public GUIStyle () { }
		/// <summary>
		/// This copies only these four fields, not name or the normal, hover and active states,
		/// whereas Unity's copy constructor copies every setting.
		/// </summary>
		public GUIStyle (GUIStyle other) { fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; }
		/// <summary>
		/// Unity finds the style of that name in the current skin. This stub makes a new default
		/// style carrying only the name.
		/// </summary>
		public static implicit operator GUIStyle (string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : ScriptableObject {
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle(),
			horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle(), verticalSlider = new GUIStyle(),
			verticalSliderThumb = new GUIStyle(), toggle = new GUIStyle();
	}

	public class GUIContent {
		public string text = "";
		public Texture image;
		public GUIContent () { }
		public GUIContent (string text) { this.text = text; }
		public GUIContent (Texture image) { this.image = image; }
		public GUIContent (string text, Texture image) { this.text = text; this.image = image; }
		public override string ToString () { return text != "" || image == null ? text : "<" + image.name + ">"; }
	}

	/// <summary>One recorded GUI call of the last frame.</summary>
	public class GuiCall {
		public string kind, text;
		public Rect rect;
		public Color color;
		public override string ToString () {
			return kind + " " + rect + (text == null ? "" : " \"" + text + "\"") + (color != Color.white ? " " + color : "");
		}
	}

	public static class GUI {
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static GUISkin skin = new GUISkin();
		/// <summary>
		/// Buttons, toggles, text fields and sliders here still answer clicks and input while
		/// enabled is false, unlike Unity.
		/// </summary>
		public static bool enabled = true;
		public static int depth;
		public static List<GuiCall> calls = new List<GuiCall>(), lastFrame = new List<GuiCall>();
		static string clickText;
		static Vector2? clickPoint;
		static readonly List<KeyValuePair<Vector2, string>> typed = new List<KeyValuePair<Vector2, string>>();
		static readonly List<KeyValuePair<Vector2, float>> sets = new List<KeyValuePair<Vector2, float>>();
		internal static Vector2 offset;
		static int pendingFrames;

		// Driven by the host: what the next frame's GUI answers.
		public static void Click (string text) { clickText = text; clickPoint = null; pendingFrames = 2; }
		public static void ClickAt (float x, float y) { clickPoint = new Vector2(x, y); clickText = null; pendingFrames = 2; }
		public static void Type (float x, float y, string text) { typed.Add(new KeyValuePair<Vector2, string>(new Vector2(x, y), text)); pendingFrames = 2; }
		public static void Set (float x, float y, float value) { sets.Add(new KeyValuePair<Vector2, float>(new Vector2(x, y), value)); pendingFrames = 2; }
		/// <summary>True while a click, typing or setting waits for its widget.</summary>
		public static bool Pending { get { return clickText != null || clickPoint != null || typed.Count > 0 || sets.Count > 0; } }

		internal static void Reset () { calls.Clear(); lastFrame.Clear(); clickText = null; clickPoint = null; typed.Clear(); sets.Clear(); color = Color.white; skin = new GUISkin(); }
		internal static void BeginFrame () { calls = new List<GuiCall>(); offset = Vector2.zero; }
		internal static void EndFrame () {
			lastFrame = calls;
			if (--pendingFrames <= 0) { clickText = null; clickPoint = null; typed.Clear(); sets.Clear(); }
		}

		static Rect Abs (Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		static GuiCall Record (string kind, Rect r, string text) {
			var c = new GuiCall { kind = kind, rect = Abs(r), text = text, color = color };
			calls.Add(c);
			return c;
		}
		static string Name (Texture t) { return t == null ? "<none>" : "<" + t.name + ">"; }

		static bool Hit (GuiCall c) {
			if (clickText != null && c.text == clickText) { clickText = null; return true; }
			if (clickPoint != null && c.rect.Contains(clickPoint.Value)) { clickPoint = null; return true; }
			return false;
		}
		static bool Take<T> (List<KeyValuePair<Vector2, T>> list, GuiCall c, out T value) {
			value = default(T);
			int i = list.FindIndex(p => c.rect.Contains(p.Key));
			if (i < 0) return false;
			value = list[i].Value; list.RemoveAt(i);
			return true;
		}

		public static void Label (Rect r, string text) { Record("Label", r, text); }
		/// <summary>
		/// Style arguments are ignored in all these overloads: nothing is drawn, and only the kind,
		/// rectangle, text and GUI.color are recorded.
		/// </summary>
		public static void Label (Rect r, string text, GUIStyle s) { Record("Label", r, text); }
		public static void Label (Rect r, Texture t) { Record("Label", r, Name(t)); }
		public static void Label (Rect r, Texture t, GUIStyle s) { Record("Label", r, Name(t)); }
		public static void Label (Rect r, GUIContent c) { Record("Label", r, c.ToString()); }
		public static void Label (Rect r, GUIContent c, GUIStyle s) { Record("Label", r, c.ToString()); }
		public static void Box (Rect r, string text) { Record("Box", r, text); }
		public static void Box (Rect r, string text, GUIStyle s) { Record("Box", r, text); }
		public static void Box (Rect r, Texture t) { Record("Box", r, Name(t)); }
		public static void Box (Rect r, Texture t, GUIStyle s) { Record("Box", r, Name(t)); }
		public static void Box (Rect r, GUIContent c) { Record("Box", r, c.ToString()); }
		public static bool Button (Rect r, string text) { return Hit(Record("Button", r, text)); }
		public static bool Button (Rect r, string text, GUIStyle s) { return Hit(Record("Button", r, text)); }
		public static bool Button (Rect r, Texture t) { return Hit(Record("Button", r, Name(t))); }
		public static bool Button (Rect r, Texture t, GUIStyle s) { return Hit(Record("Button", r, Name(t))); }
		public static bool Button (Rect r, GUIContent c) { return Hit(Record("Button", r, c.ToString())); }
		public static bool Button (Rect r, GUIContent c, GUIStyle s) { return Hit(Record("Button", r, c.ToString())); }
		public static bool Toggle (Rect r, bool value, string text) { return Toggle(r, value, text, null); }
		public static bool Toggle (Rect r, bool value, string text, GUIStyle s) {
			GuiCall c = Record("Toggle", r, text);
			float v;
			if (Take(sets, c, out v)) value = v != 0;
			else if (Hit(c)) value = !value;
			c.text = (value ? "[x] " : "[ ] ") + text;
			return value;
		}
		public static bool Toggle (Rect r, bool value, Texture t) { return Toggle(r, value, Name(t), null); }
		public static string TextField (Rect r, string text) { return TextField(r, text, -1, null); }
		public static string TextField (Rect r, string text, int max) { return TextField(r, text, max, null); }
		public static string TextField (Rect r, string text, GUIStyle s) { return TextField(r, text, -1, s); }
		public static string TextField (Rect r, string text, int max, GUIStyle s) {
			GuiCall c = Record("TextField", r, text);
			string t;
			if (!Take(typed, c, out t)) return text;
			if (max >= 0 && t.Length > max) t = t.Substring(0, max);
			c.text = t;
			return t;
		}
		/// <summary>
		/// The mask is ignored, so the text is recorded and returned in the clear.
		/// </summary>
		public static string PasswordField (Rect r, string text, char mask) { return TextField(r, text); }
		public static string PasswordField (Rect r, string text, char mask, int max) { return TextField(r, text, max); }
		public static float HorizontalSlider (Rect r, float value, float a, float b) { return Slider("HorizontalSlider", r, value, a, b); }
		public static float HorizontalSlider (Rect r, float value, float a, float b, GUIStyle s, GUIStyle t) { return Slider("HorizontalSlider", r, value, a, b); }
		public static float VerticalSlider (Rect r, float value, float a, float b) { return Slider("VerticalSlider", r, value, a, b); }
		public static float VerticalSlider (Rect r, float value, float a, float b, GUIStyle s, GUIStyle t) { return Slider("VerticalSlider", r, value, a, b); }
		static float Slider (string kind, Rect r, float value, float a, float b) {
			GuiCall c = Record(kind, r, value.ToString("0.###", CultureInfo.InvariantCulture) + " (" + a.ToString(CultureInfo.InvariantCulture) + ".." + b.ToString(CultureInfo.InvariantCulture) + ")");
			float v;
			if (!Take(sets, c, out v)) return value;
			v = Mathf.Clamp(v, Math.Min(a, b), Math.Max(a, b));
			c.text = v.ToString("0.###", CultureInfo.InvariantCulture);
			return v;
		}
		public static void DrawTexture (Rect r, Texture t) { Record("DrawTexture", r, Name(t)); }
		public static void DrawTexture (Rect r, Texture t, ScaleMode m) { Record("DrawTexture", r, Name(t)); }
		public static void DrawTexture (Rect r, Texture t, ScaleMode m, bool alpha) { Record("DrawTexture", r, Name(t)); }
		public static void DrawTexture (Rect r, Texture t, ScaleMode m, bool alpha, float aspect) { Record("DrawTexture", r, Name(t)); }
		public static void BeginGroup (Rect r) { offset += new Vector2(r.x, r.y); groups.Push(new Vector2(r.x, r.y)); }
		public static void EndGroup () { if (groups.Count > 0) offset -= groups.Pop(); }
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout {
		static float nextY;
		static readonly Stack<Vector2> areas = new Stack<Vector2>();
		/// <summary>
		/// Size options are ignored. Each GUILayout widget gets a 200 × 22 rectangle at x 0, 24
		/// below the last one, and the horizontal and vertical groups change nothing.
		/// </summary>
		public static GUILayoutOption Width (float w) { return new GUILayoutOption(); }
		public static GUILayoutOption Height (float h) { return new GUILayoutOption(); }
		public static void BeginArea (Rect r) { areas.Push(new Vector2(r.x, r.y)); GUI.offset += new Vector2(r.x, r.y); nextY = 0; }
		public static void EndArea () { if (areas.Count > 0) GUI.offset -= areas.Pop(); }
		public static void BeginVertical (params GUILayoutOption[] o) { }
		public static void BeginVertical (GUIStyle s, params GUILayoutOption[] o) { }
		public static void EndVertical () { }
		public static void BeginHorizontal (params GUILayoutOption[] o) { }
		public static void EndHorizontal () { }
		public static void Box (string text, params GUILayoutOption[] o) { GUI.Box(new Rect(0, nextY, 200, 22), text); nextY += 24; }
		public static void Label (string text, params GUILayoutOption[] o) { GUI.Label(new Rect(0, nextY, 200, 22), text); nextY += 24; }
		public static bool Button (string text, params GUILayoutOption[] o) { bool b = GUI.Button(new Rect(0, nextY, 200, 22), text); nextY += 24; return b; }
	}
}
