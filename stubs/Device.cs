// Stands in for the Managed DirectX rendering device: no rendering, it only holds the transforms and
// the viewport that a caller sets.
namespace Microsoft.DirectX.Direct3D
{
	public enum TransformType { View, Projection }

	public struct Viewport
	{
		public int X, Y, Width, Height;
		public float MinZ, MaxZ;
	}

	public class Transforms
	{
		public Matrix View = Matrix.Identity;
		public Matrix Projection = Matrix.Identity;
	}

	public class Device
	{
		public Transforms Transform { get; } = new Transforms();

		public Viewport Viewport { get; set; }

		public Matrix GetTransform(TransformType type)
		{
			return type == TransformType.View ? Transform.View : Transform.Projection;
		}
	}
}
