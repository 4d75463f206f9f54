// Stand-in for the Unity engine's math: vectors, rotations, Mathf and Random, as far as the scripts use them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public void Normalize()
		{
			float length = (float)Math.Sqrt(x * x + y * y);
			if (length > 1e-5f) { x /= length; y /= length; }
			else { x = 0; y = 0; }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		// Degrees, applied as in Unity: z first, then x, then y.
		public static Quaternion Euler(Vector3 euler) => Axis(euler.y, 0, 1, 0) * Axis(euler.x, 1, 0, 0) * Axis(euler.z, 0, 0, 1);

		public Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1))),
			Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		static float Degrees(double radians)
		{
			float d = (float)(radians * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// This gives a value in [0, 1), never 1, unlike Unity's Random.value, whose range includes
		/// 1.
		/// </summary>
		public static float value => (float)random.NextDouble();
	}
}
