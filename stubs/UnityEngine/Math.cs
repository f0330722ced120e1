//Stand-in for the engine's math types (Unity is not on this machine): only what the game and the start call
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized {
			get {
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp(t, 0f, 1f);
		}

		/// <summary>
		/// Internal and lowercase here, so game code cannot call them, whereas Unity's Vector3
		/// offers public Dot and Cross.
		/// </summary>
		internal static float dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		//Turns z first, then x, then y, as the engine does
		public static Quaternion Euler (float x, float y, float z) {
			return axis(1, y) * axis(0, x) * axis(2, z);
		}

		public static Quaternion Euler (Vector3 euler) {
			return Euler(euler.x, euler.y, euler.z);
		}

		static Quaternion axis (int index, float degrees) {
			float half = degrees * Mathf.Deg2Rad / 2f;
			float s = (float)Math.Sin(half);
			return new Quaternion(index == 0 ? s : 0, index == 1 ? s : 0, index == 2 ? s : 0, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles {
			get {
				float m12 = 2f * (y * z - w * x);
				float pitch = (float)Math.Asin(Mathf.Clamp(-m12, -1f, 1f));
				float yaw = (float)Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float roll = (float)Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3(wrap(pitch), wrap(yaw), wrap(roll));
			}
		}

		static float wrap (float radians) {
			float degrees = radians * Mathf.Rad2Deg;
			return degrees < 0 ? degrees + 360f : degrees;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.cross(u, v);
			return v + q.w * t + Vector3.cross(u, t);
		}

		internal static Quaternion inverse (Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp(t, 0f, 1f);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1f : 1f;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m < 1e-6f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp(t, 0f, 1f);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				cos = -cos;
			}
			if (cos > 0.9995f) {
				return Lerp(a, b, t);
			}
			float angle = (float)Math.Acos(cos);
			float sa = (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle));
			float sb = (float)(Math.Sin(t * angle) / Math.Sin(angle));
			return new Quaternion(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb);
		}

		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			// A zero vector gives identity with no message here, whereas Unity also gives identity
			// but logs that the viewing vector is zero.
			if (f.magnitude < 0.5f) {
				return identity;
			}
			Vector3 r = Vector3.cross(Vector3.up, f);
			r = r.magnitude < 1e-5f ? new Vector3(1, 0, 0) : r.normalized;
			Vector3 u = Vector3.cross(f, r);
			//The rotation whose x, y and z axes are r, u and f
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4f);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(s / 4f, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, s / 4f, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float sz = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / sz, (f.y + u.z) / sz, sz / 4f, (r.y - u.x) / sz);
		}
	}

	//A rigid pose (the stand-in's world has no scale)
	public struct Matrix4x4 {
		internal Vector3 position;
		internal Quaternion rotation;

		internal Vector3 MultiplyPoint (Vector3 point) {
			return position + rotation * point;
		}

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b) {
			return new Matrix4x4 { position = a.MultiplyPoint(b.position), rotation = a.rotation * b.rotation };
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : (value > max ? max : value);
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp(t, 0f, 1f);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }

		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static bool operator == (Rect a, Rect b) {
			return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		}

		public static bool operator != (Rect a, Rect b) {
			return !(a == b);
		}
	}

	public static class Random {
		internal static System.Random generator = new System.Random();

		/// <summary>
		/// NextDouble never returns 1, so this gives values from 0 up to but not including 1,
		/// unlike Unity's Random.value, which can also be exactly 1.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble(); } }

		public static int Range (int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}
	}
}
