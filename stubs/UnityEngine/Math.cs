// Stand-in for the Unity engine: vectors, quaternions, colours, Mathf and Random, as the engine defines them.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01(t);
			float la = a.magnitude, lb = b.magnitude;
			if (la < 1e-5f || lb < 1e-5f) return Lerp(a, b, t);
			Vector3 da = a / la, db = b / lb;
			float d = Mathf.Clamp(Dot(da, db), -1f, 1f), len = la + (lb - la) * t;
			Vector3 perp = db - da * d;
			if (perp.sqrMagnitude < 1e-12f) {
				if (d > 0f) return Lerp(da, db, t).normalized * len;
				perp = Cross(da, MathF.Abs(da.x) < 0.9f ? right : up);
			}
			perp = perp.normalized;
			float ang = MathF.Acos(d) * t;
			return (da * MathF.Cos(ang) + perp * MathF.Sin(ang)) * len;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => "(" + Mathf.Fmt(x, "F2") + ", " + Mathf.Fmt(y, "F2") + ", " + Mathf.Fmt(z, "F2") + ")";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2(0f, 0f); } }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => "(" + Mathf.Fmt(x, "F2") + ", " + Mathf.Fmt(y, "F2") + ")";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		public Vector3 eulerAngles {
			get {
				// Rotation matrix of q = qy * qx * qz, read back: m12 = -sin x, (m02, m22) ~ (sin y, cos y), (m10, m11) ~ (sin z, cos z).
				double qx = x, qy = y, qz = z, qw = w, n = qx * qx + qy * qy + qz * qz + qw * qw;
				if (n < 1e-20) return Vector3.zero;
				double s = 2.0 / n;
				double m00 = 1.0 - s * (qy * qy + qz * qz), m02 = s * (qx * qz + qw * qy), m10 = s * (qx * qy + qw * qz);
				double m11 = 1.0 - s * (qx * qx + qz * qz), m12 = s * (qy * qz - qw * qx), m20 = s * (qx * qz - qw * qy), m22 = 1.0 - s * (qx * qx + qy * qy);
				double cx = Math.Sqrt(m10 * m10 + m11 * m11), ax = Math.Atan2(-m12, cx), ay, az;
				if (cx > 1e-4) { ay = Math.Atan2(m02, m22); az = Math.Atan2(m10, m11); }
				else { ay = Math.Atan2(-m20, m00); az = 0.0; }
				return new Vector3(Deg(ax), Deg(ay), Deg(az));
			}
			set { this = Euler(value); }
		}
		static float Deg(double rad) {
			double d = rad * (180.0 / Math.PI) % 360.0;
			if (d < 0.0) d += 360.0;
			float f = (float)d;
			return f >= 360f ? 0f : f;
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + (q.y * tz - q.z * ty), v.y + q.w * ty + (q.z * tx - q.x * tz), v.z + q.w * tz + (q.x * ty - q.y * tx));
		}
		public static Quaternion Inverse(Quaternion q) {
			float n = Dot(q, q);
			return n > 0f ? new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n) : identity;
		}
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			float m = axis.magnitude;
			if (m < 1e-6f) return identity;
			float h = angle * (Mathf.PI / 180f) * 0.5f, s = MathF.Sin(h) / m;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(h));
		}
		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			float fm = forward.magnitude;
			// A zero forward vector gives identity without a word, while Unity also returns
			// identity but logs that the look rotation viewing vector is zero.
			if (fm < 1e-5f) return identity;
			Vector3 f = forward / fm, r = Vector3.Cross(upwards.normalized, f);
			float rm = r.magnitude;
			if (rm < 1e-6f) {
				// Up is parallel to forward (or zero): shortest rotation taking the z axis onto forward.
				if (f.z < -0.999999f) return new Quaternion(0f, 1f, 0f, 0f);
				return Norm(new Quaternion(-f.y, f.x, 0f, 1f + f.z));
			}
			r = r / rm;
			Vector3 u = Vector3.Cross(f, r);
			// Columns of the rotation matrix are right, up, forward.
			float m00 = r.x, m10 = r.y, m20 = r.z, m01 = u.x, m11 = u.y, m21 = u.z, m02 = f.x, m12 = f.y, m22 = f.z, tr = m00 + m11 + m22, s;
			Quaternion q;
			if (tr > 0f) { s = MathF.Sqrt(tr + 1f) * 2f; q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s); }
			else if (m00 > m11 && m00 > m22) { s = MathF.Sqrt(1f + m00 - m11 - m22) * 2f; q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
			else if (m11 > m22) { s = MathF.Sqrt(1f + m11 - m00 - m22) * 2f; q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s); }
			else { s = MathF.Sqrt(1f + m22 - m00 - m11) * 2f; q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s); }
			return Norm(q);
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float sb = Dot(a, b) < 0f ? -t : t, sa = 1f - t;
			return Norm(new Quaternion(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb));
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float d = Dot(a, b), sign = 1f;
			if (d < 0f) { d = -d; sign = -1f; }
			float wa, wb;
			if (d > 0.9995f) { wa = 1f - t; wb = t; }
			else { float th = MathF.Acos(d), st = MathF.Sin(th); wa = MathF.Sin((1f - t) * th) / st; wb = MathF.Sin(t * th) / st; }
			wb *= sign;
			return Norm(new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
		}
		public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		static Quaternion Norm(Quaternion q) {
			float m = MathF.Sqrt(Dot(q, q));
			return m < 1e-6f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
		public override string ToString() => "(" + Mathf.Fmt(x, "F5") + ", " + Mathf.Fmt(y, "F5") + ", " + Mathf.Fmt(z, "F5") + ", " + Mathf.Fmt(w, "F5") + ")";
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1f, 0f, 0f, 1f);
		public static Color green => new Color(0f, 1f, 0f, 1f);
		public static Color yellow => new Color(1f, 0.921568632f, 0.0156862754f, 1f);
		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color black => new Color(0f, 0f, 0f, 1f);
		public override string ToString() => "RGBA(" + Mathf.Fmt(r, "F3") + ", " + Mathf.Fmt(g, "F3") + ", " + Mathf.Fmt(b, "F3") + ", " + Mathf.Fmt(a, "F3") + ")";
	}

	public static class Mathf {
		public const float PI = 3.14159274f;
		public static float Abs(float f) => MathF.Abs(f);
		public static float Acos(float f) => MathF.Acos(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Sin(float f) => MathF.Sin(f);
		public static float Floor(float f) => MathF.Floor(f);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;
		// Unity's runtime (Mono) prints values that round to zero without a minus sign; .NET would print "-0.00".
		internal static string Fmt(float f, string format) {
			string s = f.ToString(format, CultureInfo.InvariantCulture);
			return s.Length > 1 && s[0] == '-' && s.AsSpan(1).Trim("0.").IsEmpty ? s.Substring(1) : s;
		}
	}

	public static class Random {
		static global::System.Random rng = new global::System.Random();
		/// <summary>
		/// NextDouble never returns 1, so value lies in [0, 1) and Range(float) never gives max.
		/// Unity's Random.value and float Range include both ends.
		/// </summary>
		public static float value => (float)rng.NextDouble();
		public static float Range(float min, float max) => min + (max - min) * value;
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		public static Vector3 onUnitSphere {
			get {
				float z = 2f * value - 1f, p = 2f * Mathf.PI * value, r = MathF.Sqrt(MathF.Max(0f, 1f - z * z));
				return new Vector3(r * MathF.Cos(p), r * MathF.Sin(p), z);
			}
		}
	}
}
