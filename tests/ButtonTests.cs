/*
 * Tests that the barrier, bridge and catapult reverse their hinge motors or joint target on
 * SetButtonReceiver, and that the bridge and catapult wake their Rigidbody. It also tests whether
 * the camera turns toward a CameraFocusPoint as each ZOOMTYPE says. Further tests check that
 * CameraFocusTriggerArea retargets only to cars while triggerOnlyCars is on, and that vehicles
 * hold a GameGUIController.ButtonPressed handler only while enabled.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ButtonTests : Scene
{
	private Camera camera;

	public ButtonTests()
	{
		camera = Make<Camera>("Camera");
	}

	private CameraFocusPoint Focus(GameObject pOwner, Vector3 pPoint)
	{
		var focus = pOwner.AddComponent<CameraFocusPoint>();
		focus.cameraFocusPoint = new GameObject("Focus").transform;
		focus.cameraFocusPoint.position = pPoint;
		return focus;
	}

	/// <summary>
	/// The rotation is reset first so every check starts facing +z. Because forward is a unit
	/// vector, z below 0.5 means the view turned more than 60 degrees. No Engine.Step runs, so only
	/// a turn made within the call counts.
	/// </summary>
	private bool Turns(IButton pButton, bool pState)
	{
		camera.transform.rotation = Quaternion.identity;
		pButton.SetButtonReceiver(pState);
		return camera.transform.forward.z < 0.5f;
	}

	private BarrierBase Barrier(bool pOpenFromStart)
	{
		var barrier = Make<BarrierBase>("Barrier");
		barrier.hingeJoint = barrier.gameObject.AddComponent<HingeJoint>();
		barrier.openFromStart = pOpenFromStart;
		return barrier;
	}

	private MovableBridgeBase Bridge(bool pOpenFromStart)
	{
		var bridge = Make<MovableBridgeBase>("Bridge");
		bridge.hingeFlap = bridge.gameObject.AddComponent<HingeJoint>();
		bridge.body = bridge.gameObject.AddComponent<Rigidbody>();
		bridge.openFromStart = pOpenFromStart;
		bridge.higherLimit = 30;
		return bridge;
	}

	[Fact]
	public void TheBarrierRunsItsMotorTheOtherWayWhileOn()
	{
		var barrier = Barrier(false);
		var flipped = Barrier(true);
		Focus(barrier.gameObject, new Vector3(10, 0, 0));
		Engine.Play();
		Assert.Equal(40, barrier.hingeJoint.motor.targetVelocity);
		Assert.Equal(-40, flipped.hingeJoint.motor.targetVelocity);
		// With zoomtype at its default, the camera turns both on and off, and switching on
		// reverses the motor from 40 to -40.
		Assert.True(Turns(barrier, true));
		Assert.Equal(-40, barrier.hingeJoint.motor.targetVelocity);
		// Repeating the same state does not turn the camera again.
		Assert.False(Turns(barrier, true));
		Assert.True(Turns(barrier, false));
		Assert.Equal(40, barrier.hingeJoint.motor.targetVelocity);
		// flipped has no focus point, so the camera stays put, yet its motor still reverses from
		// -40 to 40.
		Assert.False(Turns(flipped, true));
		Assert.Equal(40, flipped.hingeJoint.motor.targetVelocity);
	}

	[Fact]
	public void TheBridgeSetsItsLimitsAndRunsItsFlapBothWays()
	{
		var bridge = Bridge(false);
		var flipped = Bridge(true);
		Engine.Play();
		// The test sets only higherLimit 30; the -75 lower limit comes from the bridge.
		Assert.Equal(-75, bridge.hingeFlap.limits.min);
		Assert.Equal(30, bridge.hingeFlap.limits.max);
		Assert.Equal(20, bridge.hingeFlap.motor.targetVelocity);
		Assert.Equal(-20, flipped.hingeFlap.motor.targetVelocity);
		// The body is put to sleep first so the later assert shows that switching wakes it.
		bridge.body.sleeping = true;
		bridge.SetButtonReceiver(true);
		Assert.Equal(-20, bridge.hingeFlap.motor.targetVelocity);
		Assert.False(bridge.body.sleeping);
		bridge.SetButtonReceiver(false);
		Assert.Equal(20, bridge.hingeFlap.motor.targetVelocity);
	}

	[Theory]
	[InlineData(ZOOMTYPE.NONE, false, false)]
	[InlineData(ZOOMTYPE.ON, true, false)]
	[InlineData(ZOOMTYPE.OFF, false, true)]
	[InlineData(ZOOMTYPE.ALWAYS, true, true)]
	public void TheCameraTurnsAsTheZoomtypeSays(ZOOMTYPE pZoomtype, bool pOnOpening, bool pOnClosing)
	{
		var barrier = Barrier(false);
		var bridge = Bridge(false);
		barrier.zoomtype = pZoomtype;
		bridge.zoomtype = pZoomtype;
		Focus(barrier.gameObject, new Vector3(10, 0, 0));
		Focus(bridge.gameObject, new Vector3(-10, 0, 0));
		// A barrier with no CameraFocusPoint never turns the camera, whatever the zoomtype.
		var unfocused = Barrier(false);
		Engine.Play();
		foreach (var button in new IButton[] { barrier, bridge })
		{
			Assert.Equal(pOnOpening, Turns(button, true));
			Assert.Equal(pOnClosing, Turns(button, false));
		}
		Assert.False(Turns(unfocused, true));
	}

	[Fact]
	public void TheCatapultTurnsItsJointAndDrawsOneLinePerAngle()
	{
		var catapult = Make<Catapult>("Catapult");
		catapult.myBase = new GameObject("Base");
		catapult.confJoint = catapult.gameObject.AddComponent<ConfigurableJoint>();
		var body = catapult.gameObject.AddComponent<Rigidbody>();
		Engine.DrawGizmos();
		Assert.DoesNotContain("Gizmos: line", output.ToString());
		catapult.angles = new float[] { 10, 45 };
		Engine.DrawGizmos();
		// output holds the lines of both DrawGizmos calls, but the first drew none, so the split
		// count minus one gives one line per angle.
		Assert.Equal(2, output.ToString().Split("Gizmos: line").Length - 1);

		Engine.Play();
		// eulerAngles wraps into [0, 360), so 350 is -10 degrees about x and 315 is -45: the first
		// angle is negated while off, the second while on.
		Near(new Vector3(350, 0, 0), catapult.confJoint.targetRotation.eulerAngles);
		body.sleeping = true;
		catapult.SetButtonReceiver(true);
		Near(new Vector3(315, 0, 0), catapult.confJoint.targetRotation.eulerAngles);
		Assert.False(body.sleeping);
		catapult.SetButtonReceiver(false);
		Near(new Vector3(350, 0, 0), catapult.confJoint.targetRotation.eulerAngles);
	}

	private static T Mover<T>(bool pBody, bool pFocus) where T : MonoBehaviour, new()
	{
		var mover = Make<T>(typeof(T).Name);
		if (pBody)
		{
			mover.gameObject.AddComponent<Rigidbody>();
		}
		if (pFocus)
		{
			mover.gameObject.AddComponent<CameraFocusPoint>().cameraFocusPoint = mover.transform;
		}
		return mover;
	}

	/// <summary>
	/// The collider sits on a child object, so the area can find the vehicle only through the
	/// parent chain.
	/// </summary>
	private static void Enter(Component pArea, Component pOther)
	{
		var part = new GameObject("Part").AddComponent<BoxCollider>();
		part.transform.parent = pOther.transform;
		pArea.gameObject.SendMessage("OnTriggerEnter", part);
	}

	[Fact]
	public void TheFocusAreaRetargetsToCarsOnly()
	{
		var start = new GameObject("Start").transform;
		var area = Make<CameraFocusTriggerArea>("Area");
		area.linkedCameraFocusPoint = Make<CameraFocusPoint>("Linked");
		area.linkedCameraFocusPoint.cameraFocusPoint = start;
		Engine.Play();
		Engine.Step();
		// None of these three moves the focus: a VehicleDummy with both parts, a VehicleRV without
		// a Rigidbody and a VehiclePolice without a focus point.
		Enter(area, Mover<VehicleDummy>(true, true));
		Enter(area, Mover<VehicleRV>(false, true));
		Enter(area, Mover<VehiclePolice>(true, false));
		Assert.Same(start, area.linkedCameraFocusPoint.cameraFocusPoint);

		var car = Mover<VehiclePickup>(true, true);
		Enter(area, car);
		Assert.Same(car.transform, area.linkedCameraFocusPoint.cameraFocusPoint);
		Assert.Same(car, area.currentCar);
		// A LoadTruck clears currentCar, but the focus stays on the pickup until triggerOnlyCars
		// is turned off.
		var crate = Mover<LoadTruck>(true, true);
		Enter(area, crate);
		Assert.Null(area.currentCar);
		Assert.Same(car.transform, area.linkedCameraFocusPoint.cameraFocusPoint);

		area.triggerOnlyCars = false;
		Enter(area, crate);
		Assert.Same(crate.transform, area.linkedCameraFocusPoint.cameraFocusPoint);
		area.Reset();
		Assert.Same(start, area.linkedCameraFocusPoint.cameraFocusPoint);
	}

	/// <summary>
	/// A null delegate means no handler; otherwise its invocation list gives the count.
	/// </summary>
	private static int Listeners()
	{
		var handlers = (Delegate)typeof(GameGUIController).GetField("ButtonPressed", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		return handlers == null ? 0 : handlers.GetInvocationList().Length;
	}

	/// <summary>
	/// Records the order of the ITrigger calls; exit adds no trailing space, so a full run reads
	/// exactly "enter stay exit".
	/// </summary>
	private class SpyCar : VehicleBase, ITrigger
	{
		public string calls = "";

		public void OnTriggerEnterVehicle(Collider pOther)
		{
			calls += "enter ";
		}

		public void OnTriggerStayVehicle(Collider pOther)
		{
			calls += "stay ";
		}

		public void OnTriggerExitVehicle(Collider pOther)
		{
			calls += "exit";
		}
	}

	[Fact]
	public void VehiclesListenToTheGuiWhileEnabledAndHandOnTheirTriggers()
	{
		var area = Make<CameraFocusTriggerArea>("Area");
		area.linkedCameraFocusPoint = Make<CameraFocusPoint>("Linked");
		// Every car here has both a Rigidbody and a focus point, so the area also takes the
		// VehicleRV and VehiclePolice.
		var cars = new VehicleBase[] { Mover<VehicleNormalCar>(true, true), Mover<VehiclePickup>(true, true), Mover<VehiclePolice>(true, true), Mover<VehicleRV>(true, true) };
		Engine.Play();
		Engine.Step(2);
		Assert.Equal(4, Listeners());
		new GameObject("GUI").AddComponent<GameGUIController>().PressButton("Horn");
		foreach (var car in cars)
		{
			Enter(area, car);
			Assert.Same(car, area.currentCar);
			// Deactivating each car must remove its handler, which the zero count below checks.
			car.gameObject.SetActive(false);
		}
		Assert.Equal(0, Listeners());

		var spy = Mover<SpyCar>(false, false);
		var other = new GameObject("Other").AddComponent<BoxCollider>();
		foreach (var message in new[] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" })
		{
			spy.gameObject.SendMessage(message, other);
		}
		Assert.Equal("enter stay exit", spy.calls);
	}
}
