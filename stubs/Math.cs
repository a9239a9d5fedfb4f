// Stand-in for the Unity engine's vectors, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		// unsigned angle in degrees
		public static float Angle(Vector2 from, Vector2 to)
		{
			double len = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (len == 0)
				return 0f;
			double cos = Math.Clamp((from.x * to.x + from.y * to.y) / len, -1.0, 1.0);
			return (float)(Math.Acos(cos) * 180.0 / Math.PI);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Random
	{
		static System.Random m_Random = new System.Random();

		/// <summary>
		/// Unity's float Range includes max. Here NextDouble stays below 1, so max is reached only
		/// through float rounding.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)m_Random.NextDouble() * (max - min);
		}
	}
}
