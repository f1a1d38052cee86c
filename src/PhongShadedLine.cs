using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace MathLib
{
	/// <summary>
	/// Defines a line p1 - p2 that has a surface normal on each line
	/// end, defining what sort of shading to apply in each direction.
	/// </summary>
	public struct PhongShadedLine
	{
		/// p1 - If a test point is between these two line ends p1 and p2, will
		/// also return p1 normal and p1 color.
		public Vector3 PointA;
		/// Surface normal at the p1 end of the line.
		public Vector3 NormalA;
		/// p2 - If a test point is between these two line ends p1 and p2, will
		/// also return p2 normal and p2 color.
		public Vector3 PointB;
		/// Surface normal at the p2 end of the line.
		public Vector3 NormalB;
		/// <summary>
		/// Point tested against the segment from PointA to PointB.
		/// </summary>
		public Vector3 TestPoint;
		/// Closest interpolated result
		public Vector3 InterpolatedResult;
		/// Plane used for cutting this line and rendering normal
		public Plane CuttingPlane;
	}
}
