// Stand-in for the Unity engine: vectors, rotations and the rest of the maths that src/ calls.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt (sqrMagnitude);
		/// <summary>
		/// A zero vector gives NaN parts in this stub; Unity returns the zero vector when the
		/// magnitude is below 1e-5.
		/// </summary>
		public Vector3 normalized => this / magnitude;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		// As in Unity, equal when closer than 1e-5.
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && this == v;
		public override int GetHashCode () => (x, y, z).GetHashCode ();
		public override string ToString () => FormattableString.Invariant ($"({x:0.00}, {y:0.00}, {z:0.00})");
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		Quaternion (N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);
		// Z, then X, then Y, as in Unity.
		public static Quaternion Euler (float x, float y, float z) => new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Lerp (a.q, b.q, Mathf.Clamp (t, 0, 1)));
		public static Quaternion Inverse (Quaternion a) => new Quaternion (N.Quaternion.Inverse (a.q));
		public static float Angle (Quaternion a, Quaternion b)
		{
			float d = Math.Min (Math.Abs (N.Quaternion.Dot (a.q, b.q)), 1);
			return d > 1 - 1e-6f ? 0 : (float)Math.Acos (d) * 2 * Mathf.Rad2Deg;
		}
		public static Quaternion LookRotation (Vector3 f)
		{
			f = f.normalized;
			return Euler (-(float)Math.Asin (f.y) * Mathf.Rad2Deg, (float)Math.Atan2 (f.x, f.z) * Mathf.Rad2Deg, 0);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);
		public static Vector3 operator * (Quaternion a, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), a.q);
			return new Vector3 (r.X, r.Y, r.Z);
		}
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				return new Vector3 (Deg (-Math.Asin (Mathf.Clamp (f.y, -1, 1))), Deg (Math.Atan2 (f.x, f.z)), Deg (Math.Atan2 (r.y, u.y)));
			}
		}
		static float Deg (double rad) => ((float)(rad * Mathf.Rad2Deg) % 360 + 360) % 360;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity, Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
		public static float Ceil (float f) => (float)Math.Ceiling (f);
		public static float Abs (float f) => Math.Abs (f);
		public static int Max (int a, int b) => Math.Max (a, b);
		public static float Clamp (float v, float min, float max) => Math.Max (min, Math.Min (max, v));
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random ();
		/// <summary>
		/// Always below 1 here, as NextDouble is; Unity's value can be exactly 1, both ends being
		/// inclusive.
		/// </summary>
		public static float value => (float)rng.NextDouble ();
		public static int Range (int min, int max) => rng.Next (min, max);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public struct Plane
	{
		public Vector3 normal;
		public float distance;
		public Plane (Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot (normal, inPoint); }
	}

	public static class GeometryUtility
	{
		// The six planes of the camera's view, their normals pointing inwards.
		public static Plane[] CalculateFrustumPlanes (Camera camera)
		{
			Transform t = camera.transform;
			Vector3 p = t.position, f = t.forward, r = t.rotation * Vector3.right, u = t.rotation * Vector3.up;
			float tanV = (float)Math.Tan (camera.fieldOfView * Mathf.Deg2Rad / 2), tanH = tanV * Screen.width / Screen.height;
			return new [] {
				new Plane (r + f * tanH, p), new Plane (-r + f * tanH, p),
				new Plane (u + f * tanV, p), new Plane (-u + f * tanV, p),
				new Plane (f, p + f * camera.nearClipPlane), new Plane (-f, p + f * camera.farClipPlane)
			};
		}

		// False when the box lies wholly behind any one plane.
		public static bool TestPlanesAABB (Plane[] planes, Bounds bounds)
		{
			Vector3 e = bounds.size / 2;
			foreach (Plane pl in planes) {
				float reach = Math.Abs (pl.normal.x) * e.x + Math.Abs (pl.normal.y) * e.y + Math.Abs (pl.normal.z) * e.z;
				if (Vector3.Dot (pl.normal, bounds.center) + pl.distance + reach < 0)
					return false;
			}
			return true;
		}
	}
}
