// Stand-in for the Unity engine (UnityEngine): vector, quaternion, colour and rectangle math
// with the members the game scripts call.
using System;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Vector, quaternion, colour, rectangle, bounds, ray and random helpers built from plain float
	/// arithmetic over System.Math; the members below note where they behave differently from
	/// Unity's.
	/// </summary>
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public float sqrMagnitude { get { return x * x + y * y; } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : zero; } }
		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static float Dot (Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator - (Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator * (float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator == (Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		/// <summary>
		/// Equals uses the tolerant == here, so vectors closer than about 1e-5 count as equal;
		/// Unity's Vector2.Equals compares components exactly.
		/// </summary>
		public override bool Equals (object o) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public override string ToString () { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0; }
		/// <summary>
		/// In this stub, any index other than 0 or 1 reads or writes z, whereas Unity throws
		/// IndexOutOfRangeException.
		/// </summary>
		public float this[int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize () { this = normalized; }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float SqrMagnitude (Vector3 a) { return a.sqrMagnitude; }
		public static float Magnitude (Vector3 a) { return a.magnitude; }
		public static Vector3 Normalize (Vector3 a) { return a.normalized; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		/// <summary>
		/// This stub implements Slerp as a clamped Lerp, so the path follows the straight chord and
		/// never interpolates length the way Unity's spherical interpolation does.
		/// </summary>
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t) { return Lerp(a, b, t); }
		public static Vector3 MoveTowards (Vector3 a, Vector3 b, float d) { Vector3 v = b - a; float m = v.magnitude; return m <= d || m == 0 ? b : a + v / m * d; }
		public static Vector3 Project (Vector3 v, Vector3 n) { float s = Dot(n, n); return s < 1e-10f ? zero : n * Dot(v, n) / s; }
		/// <summary>
		/// A zero-length argument normalizes to zero, which gives a dot product of 0 and so 90
		/// degrees here; Unity returns 0 in that case.
		/// </summary>
		public static float Angle (Vector3 a, Vector3 b) { float d = Mathf.Clamp(Dot(a.normalized, b.normalized), -1, 1); return (float)Math.Acos(d) * Mathf.Rad2Deg; }
		public static Vector3 Min (Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		public static Vector3 Max (Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		/// <summary>
		/// Equals goes through the tolerant == here; Unity's Vector3.Equals compares components
		/// exactly.
		/// </summary>
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString () { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z, then x, then y (applied to the vector), angles in degrees.
		public static Quaternion Euler (float ex, float ey, float ez) {
			return AngleAxis(ey, Vector3.up) * AngleAxis(ex, Vector3.right) * AngleAxis(ez, Vector3.forward);
		}
		public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			axis = axis.normalized;
			double h = angle * Mathf.Deg2Rad * 0.5;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		public Vector3 eulerAngles {
			get {
				// Inverse of Euler(): yaw about y, pitch about x, roll about z.
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
				float pitch = (float)Math.Asin(Mathf.Clamp(-f.y, -1, 1)) * Mathf.Rad2Deg;
				float yaw, roll;
				if (Math.Abs(f.y) < 0.9999f) {
					yaw = (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg;
					roll = (float)Math.Atan2(r.y, u.y) * Mathf.Rad2Deg;
				} else {
					yaw = (float)Math.Atan2(-r.z, r.x) * Mathf.Rad2Deg;
					roll = 0;
				}
				return new Vector3(Wrap(pitch), Wrap(yaw), Wrap(roll));
			}
			set { this = Euler(value); }
		}
		static float Wrap (float a) { a %= 360; if (a < 0) a += 360; if (a >= 359.9995f || a == 0) a = 0; return a; }
		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		public static float Angle (Quaternion a, Quaternion b) { float d = Math.Min(Math.Abs(Dot(a, b)), 1); return (float)(2 * Math.Acos(d)) * Mathf.Rad2Deg; }
		public static Quaternion LookRotation (Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation (Vector3 forward, Vector3 up) {
			forward = forward.normalized;
			if (forward.sqrMagnitude < 1e-10f) return identity;
			Vector3 right = Vector3.Cross(up, forward);
			if (right.sqrMagnitude < 1e-10f) right = Vector3.Cross(Vector3.forward, forward);
			if (right.sqrMagnitude < 1e-10f) right = Vector3.right;
			right = right.normalized;
			Vector3 u = Vector3.Cross(forward, right);
			return FromAxes(right, u, forward);
		}
		static Quaternion FromAxes (Vector3 r, Vector3 u, Vector3 f) {
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float tr = m00 + m11 + m22;
			Quaternion q;
			if (tr > 0) {
				float s = (float)Math.Sqrt(tr + 1) * 2;
				q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			} else if (m00 > m11 && m00 > m22) {
				float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2;
				q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			} else if (m11 > m22) {
				float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2;
				q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			} else {
				float s = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2;
				q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
			}
			return q.Normalized();
		}
		public static Quaternion FromToRotation (Vector3 a, Vector3 b) {
			a = a.normalized; b = b.normalized;
			float d = Vector3.Dot(a, b);
			if (d > 0.99999f) return identity;
			if (d < -0.99999f) {
				Vector3 ax = Vector3.Cross(Vector3.right, a);
				if (ax.sqrMagnitude < 1e-6f) ax = Vector3.Cross(Vector3.up, a);
				return AngleAxis(180, ax);
			}
			Vector3 c = Vector3.Cross(a, b);
			return new Quaternion(c.x, c.y, c.z, 1 + d).Normalized();
		}
		Quaternion Normalized () {
			float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return m < 1e-10f ? identity : new Quaternion(x / m, y / m, z / m, w / m);
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float d = Dot(a, b);
			if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
			if (d > 0.9995f) return Lerp(a, b, t);
			double th = Math.Acos(d), s = Math.Sin(th);
			float wa = (float)(Math.Sin((1 - t) * th) / s), wb = (float)(Math.Sin(t * th) / s);
			return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			return new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t).Normalized();
		}
		/// <summary>
		/// Slerp clamps t to [0,1], so a negative maxDegrees returns a unchanged here; Unity's
		/// RotateTowards turns away from b instead.
		/// </summary>
		public static Quaternion RotateTowards (Quaternion a, Quaternion b, float maxDegrees) {
			float ang = Angle(a, b);
			return ang == 0 ? b : Slerp(a, b, Math.Min(1, maxDegrees / ang));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
		public static bool operator == (Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator != (Quaternion a, Quaternion b) { return !(a == b); }
		/// <summary>
		/// Equals uses the dot-product test from == here; Unity's Quaternion.Equals compares
		/// components exactly.
		/// </summary>
		public override bool Equals (object o) { return o is Quaternion && this == (Quaternion)o; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2 ^ w.GetHashCode() >> 1; }
		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Epsilon = float.Epsilon;
		public static float Abs (float f) { return Math.Abs(f); }
		public static int Abs (int f) { return Math.Abs(f); }
		public static float Sin (float f) { return (float)Math.Sin(f); }
		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Tan (float f) { return (float)Math.Tan(f); }
		public static float Atan (float f) { return (float)Math.Atan(f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Asin (float f) { return (float)Math.Asin(f); }
		public static float Acos (float f) { return (float)Math.Acos(f); }
		public static float Sqrt (float f) { return (float)Math.Sqrt(f); }
		public static float Pow (float f, float p) { return (float)Math.Pow(f, p); }
		public static float Exp (float f) { return (float)Math.Exp(f); }
		public static float Log (float f) { return (float)Math.Log(f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Min (float a, float b) { return a < b ? a : b; }
		public static int Min (int a, int b) { return a < b ? a : b; }
		/// <summary>
		/// For both params overloads, an empty array makes Enumerable.Min throw
		/// InvalidOperationException here; Unity's Mathf.Min returns 0 in that case.
		/// </summary>
		public static int Min (params int[] v) { return v.Min(); }
		public static float Min (params float[] v) { return v.Min(); }
		public static float Max (float a, float b) { return a > b ? a : b; }
		public static int Max (int a, int b) { return a > b ? a : b; }
		public static float Floor (float f) { return (float)Math.Floor(f); }
		public static float Ceil (float f) { return (float)Math.Ceiling(f); }
		public static float Round (float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp (float v, float a, float b) { return v < a ? a : v > b ? b : v; }
		public static int Clamp (int v, int a, int b) { return v < a ? a : v > b ? b : v; }
		public static float Clamp01 (float v) { return Clamp(v, 0, 1); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpAngle (float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp01(t); }
		public static float MoveTowards (float a, float b, float d) { return Math.Abs(b - a) <= d ? b : a + Math.Sign(b - a) * d; }
		public static float DeltaAngle (float a, float b) { float d = Repeat(b - a, 360); if (d > 180) d -= 360; return d; }
		public static float Repeat (float t, float len) { return Clamp(t - Floor(t / len) * len, 0, len); }
		public static float PingPong (float t, float len) { t = Repeat(t, len * 2); return len - Math.Abs(t - len); }
		/// <summary>
		/// This stub ignores the incoming vel and simply lerps by deltaTime/time, then writes back
		/// the implied speed. Unity's SmoothDamp reads vel and integrates a critically damped
		/// spring, so the motion differs.
		/// </summary>
		public static float SmoothDamp (float cur, float target, ref float vel, float time) {
			float t = Math.Max(0.0001f, time), step = Time.deltaTime / t;
			float next = Lerp(cur, target, step);
			vel = Time.deltaTime > 0 ? (next - cur) / Time.deltaTime : 0;
			return next;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color grey { get { return gray; } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color Lerp (Color x, Color y, float t) { t = Mathf.Clamp01(t); return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
		public static Color operator * (Color c, float f) { return new Color(c.r * f, c.g * f, c.b * f, c.a * f); }
		public static Color operator * (Color c, Color d) { return new Color(c.r * d.r, c.g * d.g, c.b * d.b, c.a * d.a); }
		public static Color operator + (Color c, Color d) { return new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a); }
		/// <summary>
		/// The comparison is exact here; Unity's Color == compares the colours as Vector4 values
		/// with a small tolerance.
		/// </summary>
		public static bool operator == (Color c, Color d) { return c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a; }
		public static bool operator != (Color c, Color d) { return !(c == d); }
		public override bool Equals (object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode () { return r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode() >> 1; }
		public override string ToString () { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains (Vector2 p) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }
		public bool Contains (Vector3 p) { return Contains(new Vector2(p.x, p.y)); }
		public override string ToString () { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0:0.#},{1:0.#},{2:0.#},{3:0.#}]", x, y, width, height); }
	}

	public struct Bounds {
		public Vector3 center, extents;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains (Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
		public bool Intersects (Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
		public Vector3 ClosestPoint (Vector3 p) { return Vector3.Max(min, Vector3.Min(max, p)); }
	}

	public struct Ray {
		Vector3 dir;
		public Vector3 origin;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint (float d) { return origin + dir * d; }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask m) { return m.value; }
		public static implicit operator LayerMask (int v) { return new LayerMask { value = v }; }
	}

	public static class Random {
		/// <summary>
		/// The fixed seed 1 replays the same sequence on every run; Unity seeds its generator
		/// differently at each start.
		/// </summary>
		public static System.Random rng = new System.Random(1);
		/// <summary>
		/// NextDouble never returns 1, so the float Range here never yields b and value never
		/// yields 1.0; Unity's float Range and value both include the maximum.
		/// </summary>
		public static float Range (float a, float b) { return a + (float)rng.NextDouble() * (b - a); }
		public static int Range (int a, int b) { return b <= a ? a : rng.Next(a, b); }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static Vector3 insideUnitSphere { get { return new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)).normalized * value; } }
	}
}
