/*
 * Returns whichever of two points lies closer to a given point.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace MathLib
{
	public class VectorLib
	{
		public VectorLib()
		{
		}

		public static Vector3 Nearest(Vector3 point, Vector3 a, Vector3 b)
		{
			Vector3 vToA = a - point;
			Vector3 vToB = b - point;
			// Squared lengths rank distances without square roots; a tie returns b.
			if (vToA.LengthSq() < vToB.LengthSq())
				return a;
			return b;
		}
	}
}
