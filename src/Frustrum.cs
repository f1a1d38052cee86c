using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Collections;

namespace MathLib
{
	/// <summary>
	/// Represents a frustrum transformed cube in 3D space.
	/// </summary>
	public class Frustrum
	{
		public Plane[] planeList;

		public Frustrum(Device dev, Vector3 position, float x1, float y1, float x2, float y2)
		{
			// The array must exist before UpdateFrustrum runs, since the overload writes into
			// fixed slots 0 to 5.
			planeList = new Plane[6];
			UpdateFrustrum(dev, position, x1, y1, x2, y2);
		}

		/// <summary>
		/// Update the frustums planes by analyzing the world matrix.
		/// </summary>
		/// <param name="dev">Parent render device.</param>
		public void UpdateFrustrum(Device dev)
		{
			/// We calculate the tranformation matrix.
			Matrix worldView, proj = dev.Transform.Projection;
			worldView = dev.Transform.View;
			// View times projection in that order, so the plane rows below come from the combined
			// view to clip space transform.
			Matrix m = Matrix.Multiply(worldView, proj);
			/// We analyze the transformation matrix and calcuate the clipping planes.
			planeList[0].A = m.M14 + m.M11;
			planeList[0].B = m.M24 + m.M21;
			planeList[0].C = m.M34 + m.M31;
			planeList[0].D = m.M44 + m.M41;
			planeList[1].A = m.M14 - m.M11;
			planeList[1].B = m.M24 - m.M21;
			planeList[1].C = m.M34 - m.M31;
			planeList[1].D = m.M44 - m.M41;
			planeList[2].A = m.M14 - m.M12;
			planeList[2].B = m.M24 - m.M22;
			planeList[2].C = m.M34 - m.M32;
			planeList[2].D = m.M44 - m.M42;
			planeList[3].A = m.M14 + m.M12;
			planeList[3].B = m.M24 + m.M22;
			planeList[3].C = m.M34 + m.M32;
			planeList[3].D = m.M44 + m.M42;
			planeList[4].A = m.M14 + m.M13;
			planeList[4].B = m.M24 + m.M23;
			planeList[4].C = m.M34 + m.M33;
			planeList[4].D = m.M44 + m.M43;
			planeList[5].A = m.M14 - m.M13;
			planeList[5].B = m.M24 - m.M23;
			planeList[5].C = m.M34 - m.M33;
			planeList[5].D = m.M44 - m.M43;
			// Normalizing makes the plane value of a point a true distance, which SphereInFrustrum
			// compares against the radius.
			for (int t=0;t<6;t++)
				planeList[t].Normalize();
		}
		
		/// <summary>
		/// Slots 0 to 3 become the four side planes through the camera position and the corners of
		/// the screen rectangle, while near and far still come from the matrices.
		/// </summary>
		public void UpdateFrustrum(Device dev, Vector3 position, float x1, float y1, float x2, float y2)
		{
			// Raumkoordinaten von den 4 Selektierpunkten, zum berechnen der beiden Ebenen
			Vector3 s1, s2, s3, s4;
			// Lese Transformationsmatrizen
			Matrix ViewMatrix = dev.GetTransform(TransformType.View);
			Matrix ProjectionMatrix = dev.GetTransform(TransformType.Projection);
			Matrix ViewProjectionMatrix = Matrix.Multiply(ViewMatrix, ProjectionMatrix); // ViewMatrix * Projektionsmatrix = ViewProjectionMatrix
			
			// messe die 4 Punkte auf dem Viewport aus und speichere sie in s1 - s4
			s1 = new Vector3(x1, y1, 1.0f);
			// Depth 1.0 unprojects each screen corner onto the far plane, so every side plane
			// passes through the eye and a far corner.
			s1.Unproject(dev.Viewport, dev.GetTransform(TransformType.Projection), dev.GetTransform(TransformType.View), Matrix.Identity);
			s2 = new Vector3(x2, y1, 1.0f);
			s2.Unproject(dev.Viewport, dev.GetTransform(TransformType.Projection), dev.GetTransform(TransformType.View), Matrix.Identity);
			s3 = new Vector3(x1, y2, 1.0f);
			s3.Unproject(dev.Viewport, dev.GetTransform(TransformType.Projection), dev.GetTransform(TransformType.View), Matrix.Identity);
			s4 = new Vector3(x2, y2, 1.0f);
			s4.Unproject(dev.Viewport, dev.GetTransform(TransformType.Projection), dev.GetTransform(TransformType.View), Matrix.Identity);
			
			// Berechne die Ebenen
			planeList[0] = Plane.FromPoints(s1, s3, position);
			planeList[1] = Plane.FromPoints(s4, s2, position);
			planeList[2] = Plane.FromPoints(s2, s1, position);
			planeList[3] = Plane.FromPoints(s3, s4, position);
			// Berechne die Ebenen direkt von der ViewProjection-Matrix
			planeList[4].A = ViewProjectionMatrix.M14 + ViewProjectionMatrix.M13;
			planeList[4].B = ViewProjectionMatrix.M24 + ViewProjectionMatrix.M23;
			planeList[4].C = ViewProjectionMatrix.M34 + ViewProjectionMatrix.M33;
			planeList[4].D = ViewProjectionMatrix.M44 + ViewProjectionMatrix.M43;
			planeList[5].A = ViewProjectionMatrix.M14 - ViewProjectionMatrix.M13;
			planeList[5].B = ViewProjectionMatrix.M24 - ViewProjectionMatrix.M23;
			planeList[5].C = ViewProjectionMatrix.M34 - ViewProjectionMatrix.M33;
			planeList[5].D = ViewProjectionMatrix.M44 - ViewProjectionMatrix.M43;
			planeList[4].Normalize();
			planeList[5].Normalize();
		}

		/// <summary>
		/// Determines if the the given box is in the frustrum using its x,y,z properties.
		/// </summary>
		/// <param name="aabbmin">One point in 3D space.</param>
		/// <param name="aabbmax">Another point in 3D space.</param>
		/// <returns>0 if outside, 1 on intersect or 2 if completely inside.</returns>
		public int BoxInFrustrum(Vector3 aabbmin, Vector3 aabbmax)
		{
			Vector3 vPositive = new Vector3(), vNegative = new Vector3();
			bool IntersectFound = false;

			for (int t=0;t<6;t++)
			{
				// For each axis this picks the box corner farthest along the plane normal and the
				// one farthest against it.
				if (planeList[t].A < 0.0)
				{
					vPositive.X = aabbmin.X;
					vNegative.X = aabbmax.X;
				}
				else
				{
					vPositive.X = aabbmax.X;
					vNegative.X = aabbmin.X;
				}
				if (planeList[t].B < 0.0)
				{
					vPositive.Y = aabbmin.Y;
					vNegative.Y = aabbmax.Y;
				}
				else
				{
					vPositive.Y = aabbmax.Y;
					vNegative.Y = aabbmin.Y;
				}
				if (planeList[t].C < 0.0)
				{
					vPositive.Z = aabbmin.Z;
					vNegative.Z = aabbmax.Z;
				}
				else
				{
					vPositive.Z = aabbmax.Z;
					vNegative.Z = aabbmin.Z;
				}
				// If even the corner farthest along the normal is behind the plane, the whole box
				// is outside.
				if (Etc.PlaneDistanceToPoint(planeList[t], vPositive) < 0.0)
					return 0;
				// If the opposite corner is behind, the box crosses this plane, so the result is
				// at most an intersection.
				if (Etc.PlaneDistanceToPoint(planeList[t], vNegative) <= 0.0)
					IntersectFound = true;
			}
			// There's at least one point outside the frustum!
			if (IntersectFound == true)
				return 1;
			else
				return 2;
		}

		/// <summary>
		/// Determines if the the given point is in the frustrum using its x,y,z properties.
		/// </summary>
		/// <param name="v">A 3D point.</param>
		/// <returns>true if in frustrum.</returns>
		public bool PointInFrustrum(Vector3 v)
		{
			for(int t=0; t<6; t++)
				if(planeList[t].A * v.X + planeList[t].B * v.Y + planeList[t].C * v.Z + planeList[t].D <= 0.0)
					return false;
			return true;
		}

		/// <summary>
		/// Determines if the given circle is in the frustrum using its x,y,z properties.
		/// </summary>
		/// <param name="v">A 3D point.</param>
		/// <param name="radius">Circle radius.</param>
		/// <returns>true if in frustrum.</returns>
		public bool SphereInFrustrum(Vector3 v, float radius)
		{
			for(int i=0; i<6; i++ )
				if(planeList[i].A * v.X + planeList[i].B * v.Y + planeList[i].C * v.Z + planeList[i].D <= -radius)
					return false;
			return true;
		}

		/// <summary>
		/// Check on which side of the given plane the point is on.
		/// </summary>
		/// <returns>1 on top or 0 below the plane.</returns>
		public int PlaneCheckPointSide(Vector3 v, Plane p)
		{
			// A point lying on the plane is reported as below it.
			if(p.A * v.X + p.B * v.Y + p.C * v.Z + p.D <= 0.0)
				return 0;
			else
				return 1;
		}

		/// <summary>
		/// Check if the given triangle is splitted by the given plane.
		/// </summary>
		/// <param name="vertices">Triangle points.</param>
		/// <returns>true if splitted</returns>
		public bool PlaneSplitsTriangle(Vector3[] vertices, Plane p)
		{
			// Get the first triangle point
			Vector3 v = vertices[0];
			// Get the side on which the first point of the triangle is placed
			int iSide = PlaneCheckPointSide(v, p);
			// Compare every other point
			for (int c=1; c < 3; c++)
			{
				// get the triangle point
				v = vertices[c];
				// Compare the sides of the other points
				if (PlaneCheckPointSide(v, p) != iSide)
					return true; // The triangle is split by the given plane :)
			}
			// A triangle touching the plane only on one side, or only with points lying on it, is
			// not counted as split.
			return false; // The plane does _not_ split the given triangle
		}

		/// <summary>
		/// Determines if the a triangle is in the frustrum using its x,y,z properties.
		/// </summary>
		/// <param name="vertices">Triangle points.</param>
		/// <returns>true if in frustrum</returns>
		public bool TriangleInFrustrum(Vector3[] vertices)
		{
			// test if any of the vertices lies within the frustum
			foreach(Vector3 v in vertices)
			{
				// One vertex inside is enough; the plane tests below only handle triangles with
				// every vertex outside.
				if(PointInFrustrum(v)) 
					return true;
			}
			// Only the four side planes, slots 0 to 3, are tested; near and far are ignored for
			// triangles.
			ArrayList ar = new ArrayList();
			// test for triangle splitting
			for (int c=0; c < 4; c++)
			{
				// if the splitting is found add it to the list
				if (PlaneSplitsTriangle(vertices, planeList[c]))					
					ar.Add(c);
			}
			// if there are three or more planes intersecting
			if (ar.Count > 2)
			{
				return true;
			}
			// if there are 2 plane intersections than we need to 
			// test if these are complimentary frustum planes
			if (ar.Count == 2)
			{
				int a = (int)ar[0];
				int b = (int)ar[1];
				// Indices are added in rising order, so this means one left or right plane and one
				// top or bottom plane.
				if (a <= 1 && b >= 2)
				{
					return true;
				}
				// Both split planes belong to the top and bottom pair, so a split by left or right
				// is also required.
				if (a >= 2)
				{	// see if the verts is in the center of the two 
					// parallel planes
					if (		PlaneSplitsTriangle(vertices, planeList[0])
						||	PlaneSplitsTriangle(vertices, planeList[1]) )
					{
						return true;
					}
				}
				else 
				{
					// see if the verts is in the center of the two 
					// parallel planes
					if (		PlaneSplitsTriangle(vertices, planeList[2])
						||	PlaneSplitsTriangle(vertices, planeList[3]) )
					{
						return true;
					}
				}
			}
			return false;
		}
	} // end class
} // end namespace
