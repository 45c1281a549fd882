// Stand-in for the Unity engine's maths, camera and physics (not the engine): vectors and rotations as
// the scripts use them, a camera with a 60 degree field of view, and a raycast that takes each active
// object with a Rigidbody as a sphere of radius 1.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public float magnitude => MathF.Sqrt (Dot (this, this));
		/// <summary>
		/// A zero vector gives NaN components here, while Unity's normalized returns the zero
		/// vector when the magnitude is near zero.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			var m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// The rotation whose forward is the given direction and whose up is as near the given up as it can be.
		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			var f = forward.normalized;
			var r = Vector3.Cross (up, f).normalized;
			var u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z, s;
			if (trace > 0) { s = MathF.Sqrt (trace + 1) * 2; return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (r.x > u.y && r.x > f.z) { s = MathF.Sqrt (1 + r.x - u.y - f.z) * 2; return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (u.y > f.z) { s = MathF.Sqrt (1 + u.y - r.x - f.z) * 2; return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
			s = MathF.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1, wa = 1 - t, wb = t;
			dot *= sign;
			if (dot < 0.9995f)
			{
				var angle = MathF.Acos (dot);
				wa = MathF.Sin (wa * angle) / MathF.Sin (angle);
				wb = MathF.Sin (wb * angle) / MathF.Sin (angle);
			}
			wb *= sign;
			var q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			var n = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var axis = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Mathf
	{
		public static int CeilToInt (float f) => (int)MathF.Ceiling (f);
		public static float Round (float f) => MathF.Round (f);
		public static float Clamp01 (float f) => Math.Clamp (f, 0, 1);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>
		/// Max is never returned here, since NextDouble stays below 1; Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = default;
			var found = false;
			foreach (var o in PlayerLoop.objects.Where (o => o.activeInHierarchy && o.GetComponent<Rigidbody> () != null))
			{
				var toCentre = o.transform.position - ray.origin;
				// The direction is used as given, so the test and the distance hold only for a
				// unit direction; Unity's Ray normalizes its direction.
				var along = Vector3.Dot (toCentre, ray.direction);
				var apart = Vector3.Dot (toCentre, toCentre) - along * along;
				if (apart > 1) continue;
				var distance = along - MathF.Sqrt (1 - apart);
				if (distance < 0 || found && distance >= hit.distance) continue;
				hit = new RaycastHit { point = ray.origin + ray.direction * distance, distance = distance };
				found = true;
			}
			return found;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		// A screen point has its origin at the bottom left.
		public Ray ScreenPointToRay (Vector3 p)
		{
			// The ray starts at the camera's position here; Unity's starts on the near clip plane.
			var h = MathF.Tan (fieldOfView * MathF.PI / 360);
			var local = new Vector3 ((p.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * h, 1);
			return new Ray { origin = transform.position, direction = (transform.rotation * local).normalized };
		}
	}
}
