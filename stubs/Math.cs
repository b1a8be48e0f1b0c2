// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Rect, Mathf).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		/// <summary>
		/// Only quaternion products are defined here, while Unity also multiplies a quaternion by a
		/// Vector3 to rotate it.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		/// <summary>Rotates about z, then x, then y, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1); }

		/// <summary>The rotation whose forward (z) axis points along forward, with y kept up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			float n = forward.magnitude;
			if (n == 0) return identity;
			double fx = forward.x / n, fy = forward.y / n, fz = forward.z / n;
			double rx = fz, rz = -fx, rn = Math.Sqrt(rx * rx + rz * rz);
			if (rn == 0) { rx = 1; rn = 1; }
			rx /= rn; rz /= rn;
			double ux = fy * rz, uy = fz * rx - fx * rz, uz = -fy * rx;
			// Columns right (rx, 0, rz), up (ux, uy, uz) and forward (fx, fy, fz) of the rotation matrix.
			double t = rx + uy + fz;
			if (t > 0)
			{
				double s = Math.Sqrt(t + 1) * 2;
				return new Quaternion((float)((uz - fy) / s), (float)((fx - rz) / s), (float)((0 - ux) / s), (float)(s / 4));
			}
			if (rx > uy && rx > fz)
			{
				double s = Math.Sqrt(1 + rx - uy - fz) * 2;
				return new Quaternion((float)(s / 4), (float)(ux / s), (float)((fx + rz) / s), (float)((uz - fy) / s));
			}
			if (uy > fz)
			{
				double s = Math.Sqrt(1 + uy - rx - fz) * 2;
				return new Quaternion((float)(ux / s), (float)(s / 4), (float)((fy + uz) / s), (float)((fx - rz) / s));
			}
			double k = Math.Sqrt(1 + fz - rx - uy) * 2;
			return new Quaternion((float)((fx + rz) / k), (float)((fy + uz) / k), (float)(k / 4), (float)((0 - ux) / k));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return string.Format("(x:{0:F1}, y:{1:F1}, w:{2:F1}, h:{3:F1})", x, y, width, height); }
	}

	public static class Mathf
	{
		/// <summary>Bounces t between 0 and length.</summary>
		public static float PingPong(float t, float length)
		{
			float r = t % (2 * length);
			if (r < 0) r += 2 * length;
			return length - Math.Abs(r - length);
		}
	}
}
