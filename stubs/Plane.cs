// Stands in for Managed DirectX: a small working replacement, the maths handed on to System.Numerics.
using N = System.Numerics;

namespace Microsoft.DirectX
{
	/// <summary>
	/// The plane A*x + B*y + C*z + D = 0.
	/// </summary>
	public struct Plane
	{
		public float A, B, C, D;

		public void Normalize()
		{
			this = From(N.Plane.Normalize(new N.Plane(A, B, C, D)));
		}

		/// <summary>
		/// Normal = normalized cross(p2 - p1, p3 - p1), D = -dot(normal, p1).
		/// </summary>
		public static Plane FromPoints(Vector3 p1, Vector3 p2, Vector3 p3)
		{
			return From(N.Plane.CreateFromVertices(p1.ToNumerics(), p2.ToNumerics(), p3.ToNumerics()));
		}

		static Plane From(N.Plane p)
		{
			return new Plane { A = p.Normal.X, B = p.Normal.Y, C = p.Normal.Z, D = p.D };
		}
	}
}
