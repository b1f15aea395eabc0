// Stand-in for UnityEngine's value types: Vector3, Quaternion (kept as its Euler angles, since the
// renderer that would use it is not rebuilt), Color and RuntimePlatform.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 one = new Vector3(1, 1, 1);
		public static Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>Interpolates from a to b, with t clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white = new Color(1, 1, 1, 1);
		public static Color black = new Color(0, 0, 0, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		WindowsPlayer,
		LinuxPlayer,
		Android,
		IPhonePlayer
	}
}
