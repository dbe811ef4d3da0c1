/*
 * Drives MissionManager through small scenes and checks mission order, level completion and level
 * failure. The constructor creates the managers with an empty mission list, and AddMission appends
 * missions in call order. Fill flips a target's fullness and reports it to the manager, so the
 * assertions that follow see the effect without stepping. Count reads the captured console output
 * to check how often a message or sound occurred. Collisions with vehicles are fed in through
 * SendMessage rather than through physics.
 */
using System.Text.RegularExpressions;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class MissionTests : Scene
{
	private Camera camera;
	private MissionManager manager;

	public MissionTests()
	{
		camera = Make<Camera>("Camera");
		Make<LevelManager>("LevelManager");
		Make<StarManager>("StarManager");
		manager = Make<MissionManager>("MissionManager");
		// An empty array lets AddMission grow the list one slot at a time.
		manager.missions = new Mission[0];
	}

	/// <summary>
	/// Each call resizes the array by one and appends, so missions run in the order they were
	/// added; cameraFocus starts empty so most missions need no focus setup.
	/// </summary>
	private T AddMission<T>(params TargetBase[] pTargets) where T : MissionBase, new()
	{
		var mission = Make<T>("Mission");
		mission.targets = pTargets;
		mission.cameraFocus = new GameObject[0];
		var missions = manager.missions;
		System.Array.Resize(ref missions, missions.Length + 1);
		missions[missions.Length - 1] = new Mission { mission = mission };
		manager.missions = missions;
		return mission;
	}

	private static TargetBase Target()
	{
		var target = Make<TargetBase>("Target");
		// The Renderer lets the tests read whether a target is shown through its enabled flag.
		target.gameObject.AddComponent<Renderer>();
		return target;
	}

	private void Fill(TargetBase pTarget, bool pFull)
	{
		pTarget.isFull = pFull;
		manager.SetMissionChanged(pTarget);
	}

	private int Count(string pText)
	{
		// Regex.Escape makes the text match literally, so the result is the number of
		// non-overlapping occurrences in everything printed so far.
		return Regex.Matches(output.ToString(), Regex.Escape(pText)).Count;
	}

	[Fact]
	public void MissionsRunInOrderUntilTheLevelIsCompletedOnce()
	{
		var first = Target();
		var second = Target();
		var car = Make<VehicleNormalCar>("Car");
		var empty = AddMission<MissionBase>();
		var one = AddMission<MissionBase>(first);
		var two = AddMission<MissionBase>(second);
		one.selectVehicle = car;
		one.focusDelay = 1;
		one.cameraFocus = new[] { new GameObject("Left"), new GameObject("Right") };
		one.cameraFocus[0].transform.position = new Vector3(-10, 0, 0);
		one.cameraFocus[1].transform.position = new Vector3(10, 0, 0);
		Engine.Play();
		Engine.Step();

		Assert.True(empty.isCompleted);
		Assert.True(one.active && one.alreadyDisplayed && car.isActivated);
		Assert.True(first.GetComponent<Renderer>().enabled);
		Assert.False(second.GetComponent<Renderer>().enabled);
		// The camera sits at the origin, so facing the first focus point at x -10 gives forward
		// (-1,0,0); 50 steps later it faces the second point at x 10.
		Near(new Vector3(-1, 0, 0), camera.transform.forward);
		Engine.Step(50);
		Near(new Vector3(1, 0, 0), camera.transform.forward);

		// Filling the later target completes and hides its mission, but the level stays open while
		// the first target is empty; the repeated fill of first must not announce completion a
		// second time.
		Fill(second, true);
		Assert.True(two.isCompleted);
		Assert.False(second.GetComponent<Renderer>().enabled);
		Assert.False(manager.levelCompleted);
		Fill(first, true);
		Assert.True(manager.levelCompleted);
		Fill(first, true);
		Assert.Equal(1, Count("Level completed with 3 stars"));
	}

	[Fact]
	public void ACanBeDisabledMissionIsShownAgainWhenATargetEmpties()
	{
		var first = Target();
		var second = Target();
		var one = AddMission<MissionBase>(first);
		var two = AddMission<MissionBase>(second);
		one.canBeDisabled = true;
		Engine.Play();
		Engine.Step();
		Fill(first, true);
		Assert.True(two.active);
		Assert.True(second.GetComponent<Renderer>().enabled);

		// Because canBeDisabled is set, emptying the first target reopens its mission, while the
		// later mission is switched off and hidden again.
		Fill(first, false);
		Assert.True(one.active && one.alreadyDisplayed);
		Assert.False(two.active);
		Assert.True(first.GetComponent<Renderer>().enabled);
		Assert.False(second.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void ATutorialIsNeverCompletedByItsTargets()
	{
		var target = Target();
		var tutorial = AddMission<Tutorial>(target);
		Engine.Play();
		Engine.Step();
		Fill(target, true);
		Assert.False(tutorial.isCompleted);
		Assert.False(manager.levelCompleted);
	}

	/// <summary>
	/// Counts CheckMission calls so the truck scene can assert that each change of fullness reaches
	/// the mission exactly once.
	/// </summary>
	private class CountingMission : MissionBase
	{
		public int checks;

		public override void CheckMission()
		{
			checks++;
			base.CheckMission();
		}
	}

	[Fact]
	public void ATruckCarryingItsLoadFillsTheTargetAndTellsTheManagerOnce()
	{
		var truck = Make<VehicleTruck>("Truck");
		truck.gameObject.AddComponent<Rigidbody>();
		var load = Make<LoadTruck>("Load");
		load.gameObject.AddComponent<Rigidbody>();
		var other = Make<LoadTruck>("Other load");
		other.gameObject.AddComponent<Rigidbody>();
		var target = Make<TargetTruckLoad>("Target");
		target.loadTruck = load;
		target.vehicleTruck = truck;
		var mission = AddMission<CountingMission>(target);
		AddMission<MissionBase>(Target());
		Engine.Play();
		Engine.Step();

		// A load that is not the target's is picked up but leaves the target empty; destroying the
		// joint drops it before the right load arrives.
		truck.gameObject.SendMessage("OnTriggerEnter", other.gameObject.AddComponent<BoxCollider>());
		Engine.Step(3);
		Assert.Same(other, truck.currentLoad);
		Assert.False(target.isFull);
		Object.Destroy(truck.loadJoint);

		truck.gameObject.SendMessage("OnTriggerEnter", load.gameObject.AddComponent<BoxCollider>());
		Assert.Same(load.GetComponent<Rigidbody>(), truck.loadJoint.connectedBody);
		Engine.Step(3);
		Assert.True(target.isFull && mission.isCompleted);
		Assert.Equal(1, mission.checks);

		// Dropping the load empties the target again, reopens the mission and causes a second
		// check.
		Object.Destroy(truck.loadJoint);
		Engine.Step(3);
		Assert.False(target.isFull || mission.isCompleted);
		Assert.Equal(2, mission.checks);
	}

	private SelfWalking Walker()
	{
		Make<SpawnPool>("Pool").poolName = "Particles";
		var walker = Make<SelfWalking>("Walker", new Vector3(0, 0, 4));
		walker.gameObject.AddComponent<Rigidbody>();
		walker.movePath = MakePath(Vector3.zero, new Vector3(0, 0, 10));
		walker.body = new GameObject("Body").transform;
		walker.body.parent = walker.transform;
		return walker;
	}

	private static Collider Part(string pLayer)
	{
		var part = new GameObject(pLayer);
		// The layer is looked up by name, which lets the walker scenes tell a hit on Default from
		// a hit on Vehicles or VehiclePart.
		part.layer = LayerMask.NameToLayer(pLayer);
		return part.AddComponent<BoxCollider>();
	}

	[Fact]
	public void AWalkerHitByAVehicleCostsAStarOnce()
	{
		var walker = Walker();
		Engine.Play();
		Engine.Step();
		var place = walker.transform.position;
		walker.gameObject.SendMessage("OnTriggerEnter", Part("Default"));
		Assert.True(walker != null);

		// Both the vehicle hit and an explosion reach the walker, yet only one star is lost and
		// only one squash sound plays.
		walker.gameObject.SendMessage("OnTriggerEnter", Part("Vehicles"));
		((IExplosionDamage)walker).MakeDestruction();
		Assert.True(walker == null);
		Assert.Equal(2, LevelManager.Instance.levelStars);
		Near(place, GameObject.Find("BloodSplatter").transform.position);
		Assert.Equal(1, Count("MasterAudio: play squash"));
	}

	[Fact]
	public void AWalkerKilledWithNoStarLeftFailsTheLevelLaterAndSilently()
	{
		var walker = Walker();
		LevelManager.Instance.levelStars = 0;
		// Sound is off only during the collision, so the zero squash count shows that nothing
		// played while it was muted.
		GameManager.Instance().useSound = false;
		Engine.Play();
		Engine.Step();
		walker.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Part("VehiclePart") });
		GameManager.Instance().useSound = true;
		Assert.True(walker == null);
		// With no stars left, failure is not immediate; it is recorded with reason KILL only after
		// further steps.
		Assert.False(manager.levelFailed);
		Engine.Step(50);
		Assert.True(manager.levelFailed);
		Assert.Equal(FAILREASON.KILL, manager.failReason);
		Assert.Equal(0, Count("squash"));
	}
}
