// Stands in for Managed DirectX: a small working replacement, the maths handed on to System.Numerics.
using N = System.Numerics;
using Microsoft.DirectX.Direct3D;

namespace Microsoft.DirectX
{
	public struct Vector3
	{
		public float X, Y, Z;

		public Vector3(float x, float y, float z)
		{
			X = x; Y = y; Z = z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return From(a.ToNumerics() - b.ToNumerics());
		}

		public float LengthSq()
		{
			return ToNumerics().LengthSquared();
		}

		/// <summary>
		/// Turns this point in place from screen space (pixels, y down, depth MinZ to MaxZ) into world space.
		/// </summary>
		public void Unproject(Viewport viewport, Matrix projection, Matrix view, Matrix world)
		{
			N.Vector4 ndc = new N.Vector4(
				(X - viewport.X) / viewport.Width * 2 - 1,
				1 - (Y - viewport.Y) / viewport.Height * 2,
				(Z - viewport.MinZ) / (viewport.MaxZ - viewport.MinZ), 1);
			N.Matrix4x4 inverse;
			N.Matrix4x4.Invert(Matrix.Multiply(Matrix.Multiply(world, view), projection).ToNumerics(), out inverse);
			N.Vector4 p = N.Vector4.Transform(ndc, inverse);
			X = p.X / p.W; Y = p.Y / p.W; Z = p.Z / p.W;
		}

		internal N.Vector3 ToNumerics()
		{
			return new N.Vector3(X, Y, Z);
		}

		internal static Vector3 From(N.Vector3 v)
		{
			return new Vector3(v.X, v.Y, v.Z);
		}
	}
}
