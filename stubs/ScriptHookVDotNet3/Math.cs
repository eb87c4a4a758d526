// Stand-in for the game's script API (GTA.Math): the vector members the project's code uses.
using System.Globalization;

namespace GTA.Math
{
	public struct Vector2
	{
		public float X;
		public float Y;

		public Vector2(float x, float y) { X = x; Y = y; }
	}

	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		public static Vector3 Zero => new Vector3(0f, 0f, 0f);

		public float Length() => (float)System.Math.Sqrt(X * X + Y * Y + Z * Z);

		public static Vector3 operator +(Vector3 left, Vector3 right) => new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
		public static Vector3 operator -(Vector3 left, Vector3 right) => new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "X:{0} Y:{1} Z:{2}", X, Y, Z);
	}
}
