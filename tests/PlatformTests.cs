/*
 * Checks PlatformBase movement, sounds and camera hooks on a two-waypoint path from z 0 to z 10.
 * Platform builds the path and a Deck rigidbody, Z reads the deck's position, and Count tallies
 * messages in the captured output. SetButtonReceiver switches the platform on and off.
 */
using System.Reflection;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class PlatformTests : Scene
{
	private PlatformBase Platform(PlatformType pType, bool pSwapEndpoint = false)
	{
		var platform = Make<PlatformBase>("Platform");
		platform.platformType = pType;
		platform.swapEndpoint = pSwapEndpoint;
		platform.speedMultiplicator = 4;
		platform.path = Make<PlatformPath>("Path");
		platform.path.waypoints = new[] { new GameObject("A").transform, new GameObject("B").transform };
		platform.path.waypoints[1].position = new Vector3(0, 0, 10);
		platform.platform = new GameObject("Deck");
		platform.platform.AddComponent<Rigidbody>();
		return platform;
	}

	private static float Z(PlatformBase pPlatform)
	{
		return pPlatform.platform.transform.position.z;
	}

	private int Count(string pText)
	{
		// Splitting on the text yields one more piece than there are occurrences.
		return output.ToString().Split(pText).Length - 1;
	}

	[Fact]
	public void ALoopPlatformRunsEasedWaitsAtEachEndAndComesBack()
	{
		var platform = Platform(PlatformType.LOOP);
		Engine.Play();
		Engine.Step(20);
		Assert.Equal(0, Z(platform));
		platform.SetButtonReceiver(true);
		Engine.Step(2);
		var slow = platform.platform.GetComponent<Rigidbody>().velocity.magnitude;
		Engine.Step(60);
		// The engine sound handle is private, so reflection reads it to check pitch and volume.
		var audio = ((PlaySoundResult)typeof(PlatformBase).GetField("engineSound", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(platform)).ActingVariation.VarAudio;
		// Speed more than doubling between the early and the later sample shows that the start is
		// eased.
		Assert.True(platform.platform.GetComponent<Rigidbody>().velocity.magnitude > 2 * slow);
		Assert.Equal(0.75f, audio.pitch);
		Assert.Equal(0.75f, audio.volume);

		Engine.Step(90);
		Assert.Equal(1, Count("play elevator_stop21 volume 0.5"));
		Assert.Equal(10, Z(platform), 2);
		// The platform holds at the end for the next 50 steps before heading back.
		Engine.Step(50);
		Assert.Equal(10, Z(platform), 2);
		Engine.Step(100);
		Assert.InRange(Z(platform), 0.5f, 9.5f);
		Engine.Step(200);
		Assert.Equal(2, Count("play elevator_stop21"));
	}

	[Fact]
	public void AOneWayPlatformRunsToTheEndWhileOnAndBackWhenOff()
	{
		var platform = Platform(PlatformType.ONEWAY);
		Engine.Play();
		platform.SetButtonReceiver(true);
		Engine.Step(300);
		Assert.Equal(10, Z(platform), 1);
		// The trailing space keeps this count from also matching elevator_stop21.
		Assert.Equal(1, Count("play elevator_stop2 "));
		Assert.Equal(1, Count("stop engine_fork"));
		platform.SetButtonReceiver(false);
		// A longer fixed step lets 150 steps cover the return run.
		Time.fixedDeltaTime = 0.04f;
		Engine.Step(150);
		Assert.Equal(0, Z(platform), 1);
		Assert.Equal(2, Count("play elevator_stop2 "));
		Assert.Equal(2, Count("play engine_fork"));
		Assert.Equal(2, Count("stop engine_fork"));
	}

	[Fact]
	public void ASwappedPlatformStartsAtTheFarEnd()
	{
		var platform = Platform(PlatformType.ONEWAY, true);
		// Even before Play, SetEndPoint puts the deck at the far end when swapEndpoint is set, and
		// at the start otherwise.
		platform.SetEndPoint();
		Assert.Equal(10, Z(platform));
		Engine.Play();
		Assert.Equal(1, platform.percent);
		platform.swapEndpoint = false;
		platform.SetEndPoint();
		Assert.Equal(0, Z(platform));
	}

	[Fact]
	public void ThePlatformsButtonTurnsTheCameraAndOffResetsItsArea()
	{
		var camera = Make<Camera>("Camera");
		var platform = Platform(PlatformType.ONEWAY);
		platform.gameObject.AddComponent<CameraFocusPoint>().cameraFocusPoint = platform.path.waypoints[1];
		var area = Make<CameraFocusTriggerArea>("Area");
		area.linkedCameraFocusPoint = platform.GetComponent<CameraFocusPoint>();
		platform.cameraFocusTriggerArea = area;
		var car = Make<VehicleRV>("Car", new Vector3(10, 0, 0));
		Engine.Play();
		Engine.Step();
		platform.SetButtonReceiver(true);
		// The focus point is waypoint B, straight ahead of the camera at the origin, so the camera
		// faces +z.
		Near(Vector3.forward, camera.transform.forward);
		area.currentCar = car;
		platform.SetButtonReceiver(false);
		// Switching off clears the car recorded in the trigger area.
		Assert.Null(area.currentCar);
		area.currentCar = car;
		platform.SetButtonReceiver(true);
		// With a car recorded again, switching on turns the camera along +x, toward the car at x
		// 10.
		Near(new Vector3(1, 0, 0), camera.transform.forward);
	}
}
