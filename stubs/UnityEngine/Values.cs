// A stand-in for the Unity engine, not the engine: the value types that the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized
		{
			// A zero vector gives NaN parts here, while Unity returns a zero vector.
			get { return this * (1 / (float)Math.Sqrt(Dot(this, this))); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Reflect (Vector3 inDirection, Vector3 inNormal)
		{
			return inDirection - inNormal * (2 * Dot(inDirection, inNormal));
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		/// <summary>
		/// Both are all-zero colours here, unlike Unity's opaque red and green.
		/// </summary>
		public static Color red, green;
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
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum WrapMode
	{
		Default,
		Loop
	}
}
