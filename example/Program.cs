/*
 * Builds one playable level entirely in code and then runs it frame by frame. It sets up a camera,
 * the level and star managers, a truck mission, a walker on a three-point path and a platform
 * looping between two waypoints. After Engine.Play it switches the platform's button on and prints
 * positions once per simulated second for six seconds. It then delivers a trigger message from the
 * load to the truck and prints whether MissionManager marked the level completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds one small level in code, as a scene would hold it, and plays it.
/// </summary>
public class Program
{
	static GameObject Place(string pName, Vector3 pPosition)
	{
		var gameObject = new GameObject(pName);
		gameObject.transform.position = pPosition;
		return gameObject;
	}

	public static void Main()
	{
		Place("Main Camera", new Vector3(0, 20, -20)).AddComponent<Camera>();
		var levelManager = Place("LevelManager", Vector3.zero).AddComponent<LevelManager>();
		// 1 << layer turns the layer's index into its mask bit; an index of 8, for example, gives
		// the mask 256.
		levelManager.selfMovingLayerMask = 1 << LayerMask.NameToLayer("Vehicles");
		Place("StarManager", Vector3.zero).AddComponent<StarManager>();

		// The mission: bring the load onto the truck.
		var truck = Place("Truck", new Vector3(20, 0, 0)).AddComponent<VehicleTruck>();
		truck.gameObject.layer = LayerMask.NameToLayer("Vehicles");
		truck.gameObject.AddComponent<Rigidbody>();
		var load = Place("Load", new Vector3(20, 0, 8)).AddComponent<LoadTruck>();
		load.gameObject.AddComponent<Rigidbody>();
		// Kept for the trigger message at the end; its attachedRigidbody is the Rigidbody added to
		// the same object just above.
		var loadCollider = load.gameObject.AddComponent<BoxCollider>();
		var target = Place("Target", new Vector3(20, 0, 0)).AddComponent<TargetTruckLoad>();
		// MissionManager shows and hides a target through its Renderer, so without one this target
		// would stay as it is.
		target.gameObject.AddComponent<Renderer>();
		target.loadTruck = load;
		target.vehicleTruck = truck;
		var mission = Place("Mission", Vector3.zero).AddComponent<MissionBase>();
		mission.targets = new TargetBase[] { target };
		mission.cameraFocus = new GameObject[] { truck.gameObject };
		// MissionManager sets isActivated on this vehicle the first time the mission becomes
		// active.
		mission.selectVehicle = truck;
		var missionManager = Place("MissionManager", Vector3.zero).AddComponent<MissionManager>();
		// No other mission is listed, so completing this one completes the level.
		missionManager.missions = new Mission[] { new Mission { mission = mission } };

		// A walker going back and forth on a path.
		var path = Place("Path", Vector3.zero).AddComponent<MovePath>();
		path.points = new List<MovePoint>();
		foreach (var point in new[] { new Vector3(-5, 0, 0), new Vector3(-5, 0, 10), new Vector3(5, 0, 10) })
		{
			var movePoint = Place("MovePoint", point).AddComponent<MovePoint>();
			movePoint.transform.parent = path.transform;
			path.points.Add(movePoint);
		}
		var walker = Place("Walker", Vector3.zero).AddComponent<SelfWalking>();
		walker.gameObject.AddComponent<Rigidbody>();
		walker.movePath = path;
		walker.startPercent = 50;
		walker.speedFactor = 2;
		walker.body = Place("Body", Vector3.zero).transform;
		walker.body.parent = walker.transform;

		// A platform looping between two waypoints.
		var platformPath = Place("PlatformPath", Vector3.zero).AddComponent<PlatformPath>();
		// Bottom sits where the Deck starts, at x = 10; Top is 6 units above it.
		platformPath.waypoints = new[] { Place("Bottom", new Vector3(10, 0, 0)).transform, Place("Top", new Vector3(10, 6, 0)).transform };
		var platform = Place("Platform", Vector3.zero).AddComponent<PlatformBase>();
		platform.platformType = PlatformType.LOOP;
		platform.path = platformPath;
		platform.waitingTime = 1;
		platform.platform = Place("Deck", new Vector3(10, 0, 0));
		platform.platform.AddComponent<Rigidbody>();

		// Play sends Awake and OnEnable; Start is only sent at the first Step, which is where
		// MissionManager picks its active mission.
		Engine.Play();
		// Called after Play, so any Awake of the platform has already been sent.
		platform.SetButtonReceiver(true);
		for (var second = 1; second <= 6; second++)
		{
			// Engine frames last 0.02 s, so 50 frames make the one second printed; after six steps
			// 300 frames have run.
			Engine.Step(50);
			Console.WriteLine("t = " + second + " s: walker at " + walker.transform.position + ", platform at " + platform.platform.transform.position);
		}

		Console.WriteLine("The load reaches the truck.");
		// VehicleBase passes this to VehicleTruck.OnTriggerEnterVehicle, which fixes the load to
		// the truck with a FixedJoint.
		truck.gameObject.SendMessage("OnTriggerEnter", loadCollider);
		// One more frame lets the components' FixedUpdate and Update run before levelCompleted is
		// read.
		Engine.Step();
		Console.WriteLine("Level completed: " + missionManager.levelCompleted);
	}
}
