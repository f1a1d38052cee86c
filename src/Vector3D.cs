/*
 * Holds one private DirectX Vector3 in a struct that exposes no members.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace MathLib
{
	public struct Vector3D
	{
		private Vector3 v;
	}
}
