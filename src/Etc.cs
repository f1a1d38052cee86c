using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace MathLib
{
	public class Etc
	{
		/// <summary>
		/// Convert Degree to Radian.
		/// </summary>
		public static float DegreeToRadian(float degree)
		{
			// One degree is pi over 180 radians.
			return degree * (float) 0.01745329257;
		}

		/// <summary>
		/// Convert Radian to Degree.
		/// </summary>
		public static float RadianToDegree(float radian)
		{
			// One radian is 180 over pi degrees.
			return radian * (float) 57.29578;
		}

		/// <summary>
		/// Orients the normal to its pitch and roll angle.
		/// </summary>
		public static void OrientToNormal(Vector3 normal, out float pitch, out float roll)
		{
			// Roll = Angle between x and y
			roll = (float) Math.Atan2(normal.Y, normal.X);
			// Pitch = Angle between y and z
			pitch = (float) Math.Atan2(normal.Y, normal.Z);
		}

		/// <summary>
		/// Check X and Y value and get your angle in degree.
		/// </summary>
		/// <returns>Angle in Degree</returns>
		public static float CheckAngle(float x, float y)
		{
			// Atan2 returns minus 180 to 180 degrees; when y is negative the 360 shifts the
			// result into 0 to 360, for example x=-1, y=-1 gives 225.
			if (y >= 0.0)
				return RadianToDegree( (float) Math.Atan2(y, x));
			else
				return 360 + RadianToDegree( (float) Math.Atan2(y, x));
		}

		/// <summary>
		/// This is a true distance only when the plane is normalized; a positive sign means the
		/// point is on the normal side.
		/// </summary>
		public static float PlaneDistanceToPoint(Plane p, Vector3 Point)
		{
			// Raumebenen Abstandsberechnung aus Professional DirectX Graphics
			return Point.X * p.A + Point.Y * p.B + Point.Z * p.C + p.D;
		}
	}
}
