/*
 * Sets up a stub device with a 640x480 viewport and a camera at (0, 2, -10) aimed at the origin.
 * It prints what a whole-screen frustum and a top-left-quarter frustum report for sample points
 * and shapes, then prints two helper results.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using MathLib;

class Program
{
	static void Main()
	{
		// A 640x480 screen and a camera at (0, 2, -10) looking at the origin.
		Device dev = new Device();
		dev.Viewport = new Viewport { Width = 640, Height = 480, MinZ = 0, MaxZ = 1 };
		Vector3 eye = new Vector3(0, 2, -10);
		dev.Transform.View = Matrix.LookAtLH(eye, new Vector3(0, 0, 0), new Vector3(0, 1, 0));
		dev.Transform.Projection = Matrix.PerspectiveFovLH(Etc.DegreeToRadian(45), 640f / 480f, 1, 100);

		Frustrum view = new Frustrum(dev, eye, 0, 0, 640, 480);
		view.UpdateFrustrum(dev);
		Console.WriteLine("origin in view: " + view.PointInFrustrum(new Vector3(0, 0, 0)));
		// Relative to the eye this point is (0, 0, -10), about 9.8 units behind it along the line
		// of sight toward (0, -2, 10).
		Console.WriteLine("point behind the camera in view: " + view.PointInFrustrum(new Vector3(0, 2, -20)));
		// Its depth along the line of sight is about 206, past the far distance of 100 given to
		// the projection.
		Console.WriteLine("point past the far plane in view: " + view.PointInFrustrum(new Vector3(0, 0, 200)));
		Console.WriteLine("sphere at (15, 0, 0), radius 12, in view: " + view.SphereInFrustrum(new Vector3(15, 0, 0), 12));
		Console.WriteLine("box (-1, -1, -1) to (1, 1, 1), 2 = inside: " + view.BoxInFrustrum(new Vector3(-1, -1, -1), new Vector3(1, 1, 1)));
		Vector3[] triangle = { new Vector3(-30, 0, 5), new Vector3(30, 0, 5), new Vector3(0, 30, 5) };
		Console.WriteLine("large triangle with every vertex outside, in view: " + view.TriangleInFrustrum(triangle));

		// Select the top left quarter of the screen.
		Frustrum selection = new Frustrum(dev, eye, 0, 0, 320, 240);
		Console.WriteLine("(-2, 2, 0) selected: " + selection.PointInFrustrum(new Vector3(-2, 2, 0)));
		Console.WriteLine("(2, 2, 0) selected: " + selection.PointInFrustrum(new Vector3(2, 2, 0)));

		Vector3 nearest = VectorLib.Nearest(new Vector3(0, 0, 0), new Vector3(3, 0, 0), new Vector3(0, 0, 5));
		Console.WriteLine("nearer to the origin of (3, 0, 0) and (0, 0, 5): (" + nearest.X + ", " + nearest.Y + ", " + nearest.Z + ")");
		// The tests expect 225 here, the degree angle of a direction in the third quadrant.
		Console.WriteLine("angle of x = -1, y = -1: " + Etc.CheckAngle(-1, -1));
	}
}
