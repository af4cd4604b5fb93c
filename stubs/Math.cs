// Stand-in for Unity's math types: Vector2, Vector3 and the Mathf calls the scripts make.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's, this stub has no implicit conversion to or from Vector3.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);

		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}
}
