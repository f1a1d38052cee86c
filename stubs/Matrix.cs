// Stands in for Managed DirectX: a small working replacement, the maths handed on to System.Numerics.
using N = System.Numerics;

namespace Microsoft.DirectX
{
	/// <summary>
	/// Row-vector convention as in Direct3D and System.Numerics: a point times the matrix.
	/// </summary>
	public struct Matrix
	{
		public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

		public static Matrix Identity
		{
			get { return From(N.Matrix4x4.Identity); }
		}

		public static Matrix Multiply(Matrix a, Matrix b)
		{
			return From(a.ToNumerics() * b.ToNumerics());
		}

		public static Matrix LookAtLH(Vector3 eye, Vector3 at, Vector3 up)
		{
			return From(N.Matrix4x4.CreateLookAtLeftHanded(eye.ToNumerics(), at.ToNumerics(), up.ToNumerics()));
		}

		public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspect, float zNear, float zFar)
		{
			return From(N.Matrix4x4.CreatePerspectiveFieldOfViewLeftHanded(fieldOfViewY, aspect, zNear, zFar));
		}

		internal N.Matrix4x4 ToNumerics()
		{
			return new N.Matrix4x4(M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44);
		}

		internal static Matrix From(N.Matrix4x4 m)
		{
			return new Matrix
			{
				M11 = m.M11, M12 = m.M12, M13 = m.M13, M14 = m.M14,
				M21 = m.M21, M22 = m.M22, M23 = m.M23, M24 = m.M24,
				M31 = m.M31, M32 = m.M32, M33 = m.M33, M34 = m.M34,
				M41 = m.M41, M42 = m.M42, M43 = m.M43, M44 = m.M44
			};
		}
	}
}
