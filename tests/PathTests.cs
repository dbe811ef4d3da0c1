/*
 * Checks path following and path editing. MakePath lays out MovePoints, MoveObject follows them at
 * a speed, and the editor methods insert, reorder, delete and ground points.
 */
using UnityEngine;
using Xunit;

public class PathTests : Scene
{
	[Fact]
	public void MoveObjectRunsToThePathsEndAndTurnsBack()
	{
		var path = MakePath(Vector3.zero, new Vector3(0, 0, 10));
		var mover = Make<MoveObject>("Mover");
		mover.gameObject.AddComponent<Rigidbody>();
		mover.movePath = path;
		mover.speed = 5;
		Engine.Play();
		Engine.Step(50);
		// At speed 5 the mover covers 5 units in 50 steps. After 110 steps it has reached z 10 at
		// step 100 and come back about one unit, hence z near 9 and forward false.
		Near(new Vector3(0, 0, 5), mover.transform.position);
		Engine.Step(60);
		Assert.False(mover.forward);
		Assert.InRange(mover.transform.position.z, 8.8f, 9.3f);
	}

	[Fact]
	public void TheEditorsButtonsBuildAndReorderThePath()
	{
		var path = MakePath();
		path.Test();
		Assert.Equal(2, path.points.Count);
		Near(new Vector3(0, 0, 10), path.points[1].transform.position);
		path.points[1].transform.position = new Vector3(0, 0, 20);
		path.markerPosition = 250;
		path.Test();
		// The second Test call inserts a point at z 5 between the ends, and the gizmo pass draws
		// it as a red sphere.
		Near(new Vector3(0, 0, 5), path.points[1].transform.position);
		Engine.DrawGizmos();
		Assert.Contains("Gizmos: sphere (0.00, 0.00, 5.00) 0.5 " + Color.red, output.ToString());

		var first = path.points[0];
		var last = path.points[2];
		first.MoveForeward();
		last.MoveBackwards();
		Assert.Same(first, path.points[0]);
		Assert.Same(last, path.points[2]);
		first.MoveBackwards();
		Assert.Same(first, path.points[1]);
		first.MoveForeward();
		path.Swap(0, 2);
		Assert.Same(last, path.points[0]);
		first.Delete();
		Assert.Equal(2, path.points.Count);
		Assert.True(first == null);

		var ground = new GameObject("Ground").AddComponent<BoxCollider>();
		ground.size = new Vector3(100, 2, 100);
		ground.transform.position = new Vector3(0, -10, 0);
		// The ground box spans y -11 to -9, so grounding drops the point onto its top at y -9,
		// keeping x and z.
		last.GroundPoint();
		Near(new Vector3(0, -9, 20), last.transform.position);
	}

	[Fact]
	public void AMoverStartsAtItsStartPercentAndSnapsThereInTheEditor()
	{
		var path = MakePath(Vector3.zero, new Vector3(0, 0, 10), new Vector3(10, 0, 10));
		var mover = Make<MoveObject>("Mover");
		mover.gameObject.AddComponent<Rigidbody>();
		mover.movePath = path;
		mover.startPercent = 0.75f;
		mover.offset = Vector3.up;
		mover.SnapToPath();
		// The path is 20 units long, so 0.75 lands 15 units in, at (5,0,10), and the offset lifts
		// that to y 1.
		Near(new Vector3(5, 1, 10), mover.transform.position);

		mover.speed = 10;
		mover.forward = false;
		Engine.Play();
		Engine.Step();
		// Running backward at speed 10, one step moves 0.2 units, so the mover reaches the start
		// after 75 steps and turns forward.
		Near(new Vector3(4.8f, 1, 10), mover.transform.position);
		Engine.Step(100);
		Assert.True(mover.forward);
	}

	[Fact]
	public void TheStartMarkerFollowsItsObjectInTheEditorOnly()
	{
		var marker = Make<PlatformSyncStart>("Marker", new Vector3(1, 2, 3));
		marker.start = new GameObject("Start").transform;
		Engine.Step();
		Near(new Vector3(1, 2, 3), marker.start.position);
		Engine.Play();
		marker.transform.position = Vector3.zero;
		Engine.Step();
		// Once playing, moving the marker no longer moves the start transform.
		Near(new Vector3(1, 2, 3), marker.start.position);
	}
}
