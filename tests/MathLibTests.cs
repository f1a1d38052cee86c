/*
 * Checks the MathLib helpers against the same camera as the example: whole-screen and
 * quarter-screen frusta, plane-side and split tests, and the angle, distance and nearest-point
 * helpers. Camera builds a fresh device on each call, and View adds the UpdateFrustrum step, so
 * each test works on its own frustum.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using MathLib;
using Xunit;

public class MathLibTests
{
	static readonly Vector3 Eye = new Vector3(0, 2, -10);

	// A 640x480 screen and a camera at (0, 2, -10) looking at the origin, as the example sets it.
	static Device Camera()
	{
		Device dev = new Device();
		dev.Viewport = new Viewport { Width = 640, Height = 480, MinZ = 0, MaxZ = 1 };
		dev.Transform.View = Matrix.LookAtLH(Eye, new Vector3(0, 0, 0), new Vector3(0, 1, 0));
		dev.Transform.Projection = Matrix.PerspectiveFovLH(Etc.DegreeToRadian(45), 640f / 480f, 1, 100);
		return dev;
	}

	static Frustrum View()
	{
		Device dev = Camera();
		Frustrum f = new Frustrum(dev, Eye, 0, 0, 640, 480);
		f.UpdateFrustrum(dev);
		return f;
	}

	[Fact]
	public void AnglesConvertAndRead()
	{
		Assert.Equal(Math.PI, Etc.DegreeToRadian(180), 5);
		Assert.Equal(180, Etc.RadianToDegree((float) Math.PI), 3);
		float pitch, roll;
		Etc.OrientToNormal(new Vector3(1, 2, 3), out pitch, out roll);
		// Pitch is expected as atan2 of Y over Z, and roll as atan2 of Y over X.
		Assert.Equal(Math.Atan2(2, 3), pitch, 5);
		Assert.Equal(Math.Atan2(2, 1), roll, 5);
		Assert.Equal(45, Etc.CheckAngle(1, 1), 3);
		// The quadrant follows the signs of the two arguments, so the angles cover the full 0 to
		// 360 degree range.
		Assert.Equal(225, Etc.CheckAngle(-1, -1), 3);
		Assert.Equal(135, Etc.CheckAngle(-1, 1), 3);
		Assert.Equal(315, Etc.CheckAngle(1, -1), 3);
	}

	[Fact]
	public void PlaneDistanceToPointIsSigned()
	{
		Plane p = new Plane { A = 0, B = 1, C = 0, D = -1 };
		// The plane is y = 1, so y = 3 lies 2 above it and y = -1 lies 2 below, and the sign tells
		// the side.
		Assert.Equal(2, Etc.PlaneDistanceToPoint(p, new Vector3(5, 3, 0)), 5);
		Assert.Equal(-2, Etc.PlaneDistanceToPoint(p, new Vector3(5, -1, 0)), 5);
	}

	[Fact]
	public void ViewFrustumHoldsWhatTheCameraSees()
	{
		Frustrum f = View();
		Assert.True(f.PointInFrustrum(new Vector3(0, 0, 0)));
		Assert.False(f.PointInFrustrum(new Vector3(0, 2, -20)));
		Assert.False(f.PointInFrustrum(new Vector3(0, 0, 200)));
	}

	[Fact]
	public void SelectionFrustumHoldsWhatIsSeenInItsRectangle()
	{
		Frustrum topLeft = new Frustrum(Camera(), Eye, 0, 0, 320, 240);
		Assert.True(topLeft.PointInFrustrum(new Vector3(-2, 2, 0)));
		Assert.False(topLeft.PointInFrustrum(new Vector3(2, 2, 0)));
		Assert.False(topLeft.PointInFrustrum(new Vector3(-2, -2, 0)));
		// 105 units from the eye along its line of sight, 5 past the far plane.
		Frustrum screen = new Frustrum(Camera(), Eye, 0, 0, 640, 480);
		Assert.False(screen.SphereInFrustrum(new Vector3(0, -18.593f, 92.961f), 1));
		// Radius 1 stops 4 short of the far side and radius 6 crosses it by 1. This frustum is
		// used without UpdateFrustrum.
		Assert.True(screen.SphereInFrustrum(new Vector3(0, -18.593f, 92.961f), 6));
	}

	[Fact]
	public void SpheresAndBoxesAreCulled()
	{
		Frustrum f = View();
		// Seen from the camera the centre lies at about x = 15, depth 10.2. With a horizontal
		// half-angle near 28.9 degrees it sits about 8.2 units outside the right side, so radius
		// 12 reaches in and radius 5 does not.
		Assert.True(f.SphereInFrustrum(new Vector3(15, 0, 0), 12));
		Assert.False(f.SphereInFrustrum(new Vector3(15, 0, 0), 5));
		Assert.Equal(2, f.BoxInFrustrum(new Vector3(-1, -1, -1), new Vector3(1, 1, 1)));
		// At depth about 10 the right edge of the view lies near x = 5.6. A box from x = 4 to 8
		// crosses it and gives 1, while one from 20 to 22 lies wholly outside and gives 0.
		Assert.Equal(1, f.BoxInFrustrum(new Vector3(4, -1, -1), new Vector3(8, 1, 1)));
		Assert.Equal(0, f.BoxInFrustrum(new Vector3(20, -1, -1), new Vector3(22, 1, 1)));
	}

	[Fact]
	public void PlaneSidesAndSplits()
	{
		Frustrum f = View();
		Plane ground = new Plane { A = 0, B = 1, C = 0, D = 0 };
		Assert.Equal(1, f.PlaneCheckPointSide(new Vector3(0, 1, 0), ground));
		// A point lying on the plane gives 0, the same as one below it.
		Assert.Equal(0, f.PlaneCheckPointSide(new Vector3(3, 0, 3), ground));
		Assert.Equal(0, f.PlaneCheckPointSide(new Vector3(0, -1, 0), ground));
		Assert.True(f.PlaneSplitsTriangle(new[] { new Vector3(0, 1, 0), new Vector3(1, 2, 0), new Vector3(0, -1, 1) }, ground));
		Assert.False(f.PlaneSplitsTriangle(new[] { new Vector3(0, 1, 0), new Vector3(1, 2, 0), new Vector3(0, 3, 1) }, ground));
	}

	[Fact]
	public void TrianglesAreCulled()
	{
		Frustrum f = View();
		Assert.True(f.TriangleInFrustrum(new[] { new Vector3(0, 0, 0), new Vector3(30, 0, 0), new Vector3(30, 5, 0) }));
		Assert.True(f.TriangleInFrustrum(new[] { new Vector3(-30, 0, 5), new Vector3(30, 0, 5), new Vector3(0, 30, 5) }));
		// Every vertex of this triangle lies right of the view, beyond x = 5.6 near depth 10.
		Assert.False(f.TriangleInFrustrum(new[] { new Vector3(20, 0, 0), new Vector3(25, 0, 0), new Vector3(20, 5, 0) }));
	}

	[Fact]
	public void NearestPicksTheCloserPointAndBOnATie()
	{
		Vector3 origin = new Vector3(0, 0, 0);
		Assert.Equal(3, VectorLib.Nearest(origin, new Vector3(3, 0, 0), new Vector3(0, 0, 5)).X);
		// Both candidates are 3 from the origin, and the second one is returned.
		Assert.Equal(-3, VectorLib.Nearest(origin, new Vector3(3, 0, 0), new Vector3(-3, 0, 0)).X);
	}
}
