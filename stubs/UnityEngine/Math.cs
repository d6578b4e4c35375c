// Stand-in for the Unity engine's value types: Vector3, Quaternion and Rect.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		N.Quaternion value;

		public static Quaternion identity => new Quaternion { value = N.Quaternion.Identity };

		// Same order as the engine: z, then x, then y.
		internal static Quaternion Euler(Vector3 degrees) => new Quaternion
		{
			value = N.Quaternion.CreateFromYawPitchRoll(Radians(degrees.y), Radians(degrees.x), Radians(degrees.z))
		};

		internal Vector3 ToEuler()
		{
			N.Quaternion q = value;
			float x = System.MathF.Asin(System.Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f));
			float y = System.MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
			float z = System.MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
			return new Vector3(Degrees(x), Degrees(y), Degrees(z));
		}

		static float Radians(float degrees) => degrees * System.MathF.PI / 180;

		static float Degrees(float radians)
		{
			// Rounds to three decimals, which Unity does not do, so a roll set to 180 reads back
			// as exactly 180.
			float degrees = (float)System.Math.Round(radians * 180 / System.MathF.PI, 3);
			return degrees < 0 ? degrees + 360 : degrees % 360;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
