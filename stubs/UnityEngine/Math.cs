// Stand-in for the Unity 4 engine (UnityEngine), which no registry serves: the value types and math
// that the scripts use. Written from the scripts' calls, not from the engine.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 left = new Vector3 (-1, 0, 0);

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }

		/// <summary>
		/// Moves t of the way from a to b, t clamped to 0..1.
		/// </summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public override string ToString ()
		{
			// Unity 4 prints one decimal for each component; this stub prints two.
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		static Quaternion AngleAxis (float degrees, float ax, float ay, float az)
		{
			float s = (float)Math.Sin (degrees * Mathf.Deg2Rad / 2);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (degrees * Mathf.Deg2Rad / 2));
		}

		/// <summary>
		/// Degrees about z, then x, then y, as the engine orders them.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, 0, 1, 0) * AngleAxis (x, 1, 0, 0) * AngleAxis (z, 0, 0, 1);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			                       a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                       a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			                       a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			// Unity labels each field and prints two decimals; this stub prints four unlabelled
			// whole numbers.
			return string.Format ("({0:F0}, {1:F0}, {2:F0}, {3:F0})", x, y, width, height);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;

		public static float Round (float f) { return (float)Math.Round (f); }
		public static float Clamp01 (float f) { return Math.Max (0, Math.Min (1, f)); }
		/// <summary>
		/// Unity returns 0 when a equals b; this stub has no such check and divides by b - a.
		/// </summary>
		public static float InverseLerp (float a, float b, float value) { return Clamp01 ((value - a) / (b - a)); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}
}
