/*
 * Keeps track of a level's missions. At Start it hides the targets of missions marked hideOnStart
 * and runs CheckMissions. CheckMissions moves the active flag, target visibility and the camera
 * focus to the first mission whose isCompleted is false. SetMissionChanged lets a changed target
 * make every mission that holds it check itself. Failure is recorded one second after
 * MakeLevelFailedDelay is called.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the level's missions in order: the first one not completed is the active one, and the level is
/// completed when all are.
/// </summary>
public class MissionManager : Singleton<MissionManager>
{
	public Mission[] missions;
	[HideInInspector]
	public MissionBase activeMission;
	[HideInInspector]
	public bool levelCompleted;
	[HideInInspector]
	public bool levelFailed;
	[HideInInspector]
	public FAILREASON failReason;

	void Start()
	{
		for (int i = 0; i < missions.Length; i++)
		{
			if (missions[i].mission.hideOnStart)
			{
				SetTargetsVisibility(missions[i].mission, false);
			}
		}
		CheckMissions();
	}

	/// <summary>
	/// Every mission whose targets include pTarget is checked, so a target shared by two missions
	/// checks both.
	/// </summary>
	public void SetMissionChanged(TargetBase pTarget)
	{
		for (int i = 0; i < missions.Length; i++)
		{
			if (System.Array.IndexOf(missions[i].mission.targets, pTarget) >= 0)
			{
				missions[i].mission.CheckMission();
			}
		}
	}

	public void CheckMissions()
	{
		// Once the level is completed, the missions are not looked at again.
		if (levelCompleted)
		{
			return;
		}
		for (int i = 0; i < missions.Length; i++)
		{
			var mission = missions[i].mission;
			if (mission.isCompleted)
			{
				continue;
			}
			// Only the active mission's targets are shown.
			if (activeMission != null && activeMission != mission)
			{
				activeMission.active = false;
				SetAllTargetsVisibilty(false);
			}
			activeMission = mission;
			mission.active = true;
			SetTargetsVisibility(mission, true);
			// alreadyDisplayed makes the vehicle activation and camera focus happen once per
			// mission, even when CheckMissions runs again while that mission is active.
			if (!mission.alreadyDisplayed)
			{
				mission.alreadyDisplayed = true;
				if (mission.selectVehicle != null)
				{
					mission.selectVehicle.isActivated = true;
				}
				StartCoroutine(FocusCamera(mission));
			}
			// A mission without targets is not told of any change, so it is checked here.
			if (mission.targets.Length == 0)
			{
				mission.CheckMission();
			}
			return;
		}
		// Reached only when every mission is completed; an empty missions array gets here at Start
		// and completes the level at once.
		if (activeMission != null)
		{
			activeMission.active = false;
		}
		SetAllTargetsVisibilty(false);
		levelCompleted = true;
		Debug.Log("Level completed with " + LevelManager.Instance.levelStars + " stars");
	}

	public void SetAllTargetsVisibilty(bool pVisible)
	{
		for (int i = 0; i < missions.Length; i++)
		{
			SetTargetsVisibility(missions[i].mission, pVisible);
		}
	}

	public void MakeLevelFailedDelay(FAILREASON pReason)
	{
		StartCoroutine(MakeLevelFailed(pReason));
	}

	private IEnumerator MakeLevelFailed(FAILREASON pReason)
	{
		// levelFailed and failReason stay unchanged until a second after the call.
		yield return new WaitForSeconds(1f);
		levelFailed = true;
		failReason = pReason;
		Debug.Log("Level failed: " + pReason);
	}

	private IEnumerator FocusCamera(MissionBase pMission)
	{
		// Each focus object holds the camera for focusDelay seconds: with two objects and 1.5 s,
		// the camera turns to the second one 1.5 s after the first.
		for (int i = 0; i < pMission.cameraFocus.Length; i++)
		{
			Camera.main.transform.LookAt(pMission.cameraFocus[i].transform.position);
			yield return new WaitForSeconds(pMission.focusDelay);
		}
	}

	private void SetTargetsVisibility(MissionBase pMission, bool pVisible)
	{
		for (int i = 0; i < pMission.targets.Length; i++)
		{
			// Targets without a Renderer are skipped.
			var targetRenderer = pMission.targets[i].GetComponent<Renderer>();
			if (targetRenderer != null)
			{
				targetRenderer.enabled = pVisible;
			}
		}
	}
}
