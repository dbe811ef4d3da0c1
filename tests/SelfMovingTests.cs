/*
 * Checks the self-driving car, boat, walker, spinner and marker colouring. Helpers build blocks on
 * chosen layers, wheels parented to a vehicle, shared vehicle properties, and a walker on a path
 * from z 0 to z 10. Each vehicle scene steps once to read wheel or body forces, then moves the
 * vehicle or places an obstacle and steps again. A vehicle's layermask decides which blocks count
 * as obstacles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SelfMovingTests : Scene
{
	private static BoxCollider Block(Vector3 pPosition, int pLayer = 0)
	{
		var block = new GameObject("Block").AddComponent<BoxCollider>();
		block.transform.position = pPosition;
		block.gameObject.layer = pLayer;
		return block;
	}

	private static UniWheel Wheel(Component pVehicle)
	{
		var wheel = new GameObject("Wheel").AddComponent<UniWheel>();
		wheel.transform.parent = pVehicle.transform;
		return wheel;
	}

	private static VehicleProperties Properties()
	{
		// Shared by the car and boat scenes; the wheel RPM and steering assertions read these
		// values back.
		return new VehicleProperties { centerOfMass = new GameObject("Center").transform, maxRPM = 100, maxSteeringAngle = 30, brakeTorque = 10, maxMotorTorque = 200 };
	}

	[Fact]
	public void TheSelfDrivingCarSteersDrivesAndBrakesForObstacles()
	{
		var car = Make<SelfDrivingBase>("Car");
		car.gameObject.AddComponent<Rigidbody>();
		car.vehicleProperties = Properties();
		car.vehicleProperties.centerOfMass.position = new Vector3(0, -1, 0);
		car.axleInfos = new List<AxleInfo> { new AxleInfo { steering = true }, new AxleInfo { motor = true } };
		foreach (var axle in car.axleInfos)
		{
			axle.leftUniWheel = Wheel(car);
			axle.rightUniWheel = Wheel(car);
		}
		car.myPath = MakePath(Vector3.zero, new Vector3(0, 0, -40));
		car.startPercent = 95;
		car.frontRayCast = new[] { car.transform };
		// Only blocks on layer 9 count as obstacles for this car.
		car.layermask = 1 << 9;
		Engine.Play();
		Engine.Step();
		// The first step copies maxRPM to the wheels and the center of mass to the rigidbody,
		// drives only the motor axle, and leaves steering at zero.
		Assert.Equal(100, car.axleInfos[0].leftUniWheel.maximumRPM);
		Near(new Vector3(0, -1, 0), car.GetComponent<Rigidbody>().centerOfMass);
		Assert.Equal(-3750, car.axleInfos[1].rightUniWheel.axisTorque);
		Assert.Equal(0, car.axleInfos[0].rightUniWheel.axisTorque);
		Assert.Equal(0, car.axleInfos[1].leftUniWheel.axisBrake);
		Assert.Equal(0, car.steering);

		// Near the path's end, at z -38, the car steers fully to maxSteeringAngle 30, turning only
		// the steering axle's wheels.
		car.transform.position = new Vector3(0, 0, -38);
		Engine.Step();
		Assert.Equal(30, car.steering);
		Assert.Equal(30, car.axleInfos[0].leftUniWheel.transform.localEulerAngles.y, 2);
		Assert.Equal(0, car.axleInfos[1].leftUniWheel.transform.localEulerAngles.y);

		car.transform.position = Vector3.zero;
		Engine.Step();
		// A layer 9 block at z -4 cuts torque on every wheel and applies the brake.
		var obstacle = Block(new Vector3(0, 0, -4), 9);
		Engine.Step();
		foreach (var axle in car.axleInfos)
		{
			Assert.Equal(0, axle.leftUniWheel.axisTorque);
			Assert.Equal(500, axle.rightUniWheel.axisBrake);
		}
		Object.Destroy(obstacle.gameObject);
		// After deactivation the car keeps braking with no torque, even though the obstacle is
		// gone.
		car.DeactivateVehicle();
		Engine.Step();
		Assert.Equal(0, car.axleInfos[1].leftUniWheel.axisTorque);
		Assert.Equal(500, car.axleInfos[1].leftUniWheel.axisBrake);
	}

	[Fact]
	public void TheBoatPushesAndTurnsUntilBlockedOrDeactivated()
	{
		var boat = Make<SelfSwimmingBase>("Boat");
		var body = boat.gameObject.AddComponent<Rigidbody>();
		boat.vehicleProperties = Properties();
		boat.enginePosition = new GameObject("Engine").transform;
		boat.enginePosition.position = new Vector3(0, 0, 2);
		boat.backPS = new GameObject("Wake").AddComponent<ParticleSystem>();
		boat.myPath = MakePath(Vector3.zero, new Vector3(-20, 0, -20));
		boat.frontRayCast = new[] { boat.transform };
		// A mask of 1 selects layer 0, so default-layer blocks stop the boat.
		boat.layermask = 1;
		Engine.Play();
		Engine.Step();
		// The first step pushes at the engine position, steers fully and starts the wake.
		Near(new Vector3(0, 0, -200), body.force);
		Near(new Vector3(0, 0, 2), body.forcePosition);
		Assert.Equal(30, boat.steering);
		Near(new Vector3(0, 1500, 0), body.relativeTorque);
		Assert.True(boat.backPS.isPlaying);

		var obstacle = Block(new Vector3(-3, 0, -3));
		// Clearing the recorded force first shows that the blocked step adds none.
		body.force = Vector3.zero;
		Engine.Step();
		Assert.True(boat.somethingInTheWay && boat.backPS.isStopped);
		Near(Vector3.zero, body.force);
		Object.Destroy(obstacle.gameObject);
		boat.DeactivateVehicle();
		Engine.Step();
		Assert.True(boat.backPS.isStopped);
		Near(Vector3.zero, body.force);
	}

	private SelfWalking Walker()
	{
		var level = Make<LevelManager>("LevelManager");
		level.selfMovingLayerMask = 1 << 9;
		var walker = Make<SelfWalking>("Walker");
		walker.gameObject.AddComponent<Rigidbody>();
		walker.movePath = MakePath(Vector3.zero, new Vector3(0, 0, 10));
		// 50 places the walker at z 5, the middle of its path, as the gizmo scene confirms.
		walker.startPercent = 50;
		walker.body = new GameObject("Body").transform;
		walker.body.parent = walker.transform;
		return walker;
	}

	[Fact]
	public void TheWalkerWalksBackAndForthBobbingUntilSomethingIsAhead()
	{
		var walker = Walker();
		Engine.Play();
		var heights = new List<float>();
		for (var i = 0; i < 50; i++)
		{
			Engine.Step();
			heights.Add(walker.body.localPosition.y);
		}
		// From z 5 the walker heads toward the start, reaching z 4 facing -z, while its body bobs
		// within 0 to 2 by more than 0.1.
		Near(new Vector3(0, 0, 4), walker.transform.position);
		Near(new Vector3(0, 0, -1), walker.transform.forward);
		Assert.True(heights.Count > 0 && heights.TrueForAll(y => y >= 0 && y <= 2));
		Assert.True(heights.Max() - heights.Min() > 0.1f);
		Engine.Step(300);
		var place = walker.transform.position;
		// 300 steps later it has turned at the start and walks back, near z 2 and facing +z.
		Assert.InRange(place.z, 1.9f, 2.1f);
		Near(new Vector3(0, 0, 1), walker.transform.forward);

		// A tall layer 9 block 5 units ahead halts the walker and resets its body's height and
		// rotation.
		Block(place + new Vector3(0, 0, 5), 9).size = new Vector3(1, 10, 1);
		Engine.Step(10);
		Near(place, walker.transform.position);
		Assert.Equal(0, walker.body.localPosition.y);
		Near(Vector3.zero, walker.body.localEulerAngles);
	}

	[Fact]
	public void TheWalkersGizmoPreviewPlacesItAtItsStartPercent()
	{
		var walker = Walker();
		// Drawing gizmos in edit mode moves the walker to its start percent.
		Engine.DrawGizmos(walker.gameObject);
		Assert.Equal(0, walker.transform.position.x);
		Assert.Equal(5, walker.transform.position.z, 3);
	}

	[Fact]
	public void TheSpinnerTurnsOneRadianASecondAboutUp()
	{
		var spinner = Make<SpinAnimation>("Spinner");
		Engine.Play();
		var before = spinner.transform.eulerAngles.y;
		Engine.Step(50);
		// 57.2958 degrees is one radian, so 50 steps span one second; adding 360 before the modulo
		// keeps a wrap past 0 positive.
		Assert.Equal(57.2958f, (spinner.transform.eulerAngles.y - before + 360) % 360, 2);
		Near(Vector3.up, spinner.transform.up);
	}

	[Fact]
	public void TheMarkerColoursItsOwnMeshCopy()
	{
		var shared = new Mesh { uv = new Vector2[4] };
		var green = Make<MarkerColor>("Green");
		green.gameObject.AddComponent<MeshFilter>().sharedMesh = shared;
		var white = Make<MarkerColor>("White");
		white.markerColorType = MarkerColor.MARKERCOLORTYPE.WHITE;
		white.gameObject.AddComponent<MeshFilter>().sharedMesh = shared;
		Engine.Play();
		var mesh = green.GetComponent<MeshFilter>().sharedMesh;
		// Play gives each marker its own mesh copy and leaves the shared mesh without colours;
		// each copy gets four colours, matching its four uvs.
		Assert.NotSame(shared, mesh);
		Assert.Empty(shared.colors);
		Assert.Equal(new Color(200f / 255f, 0, 0, 1), mesh.colors[3]);
		// SetColor(true) replaces the starting colour on the same four-entry array.
		green.SetColor(true);
		Assert.Equal(new Color(0, 170f / 255f, 0, 1), mesh.colors[0]);
		Assert.Equal(4, mesh.colors.Length);
		Assert.Equal(Color.white, white.GetComponent<MeshFilter>().sharedMesh.colors[0]);
	}
}
