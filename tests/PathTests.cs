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
		Near(new Vector3(0, 0, 5), mover.transform.position);
		Engine.Step(60);
		Assert.False(mover.forward);
		Assert.InRange(mover.transform.position.z, 8.8f, 9.3f);
	}
}
