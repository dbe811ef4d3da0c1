using UnityEngine;
using System;

public class MissionBase : MonoBehaviour {


    public bool canBeDisabled = false;
    public bool hideOnStart=true;
    //bool is used to know, if this mission was
    //already displayed/finished when it returns
    //visible again
    public bool isCompleted = false;

    [HideInInspector]
    public string missionTextCustom;
    public TargetBase[] targets;
    public GameObject[] cameraFocus;
    public float focusDelay=1;
    public VehicleBase selectVehicle;

    [HideInInspector]
    public bool alreadyDisplayed = false;

    [HideInInspector]
    public bool active = false;

    // Use this for initialization
    void Awake()
    {

        // A mission set as completed in the inspector counts as already shown.
        if (isCompleted)
        {
            alreadyDisplayed = true;
        }

    }


    virtual public void CheckMission()
    {



        //Check all Targets
        bool full = true;

        // With no targets the mission counts as completed.
        for (int i = 0; i < targets.Length; i++)
        {


            if (!targets[i].isFull)
            {
                full = false;
            }



        }

        isCompleted = full;


        // A mission that can be disabled is hidden again and queued to be shown once more as soon
        // as any target stops being full.
        if (canBeDisabled && !isCompleted)
        {
            //mission not finished: mark it as not displayed
            //so it is shown again

            alreadyDisplayed = false;

            MissionManager.Instance.SetAllTargetsVisibilty(false);
            MissionManager.Instance.CheckMissions();
        }

        if (isCompleted)
        {
            MissionManager.Instance.CheckMissions();
        }



    }

    void OnLoc()
    {

      

       

    }

}

[System.Serializable]
public class Mission
{

    public MissionBase mission;

}
