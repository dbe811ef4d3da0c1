/*
 * Marks a mission target as full while the assigned truck carries this target's load and its load
 * joint exists. The check runs every physics step.
 */
using UnityEngine;

public class TargetTruckLoad : TargetBase {

    public LoadTruck loadTruck;
    public VehicleTruck vehicleTruck;

    public TargetTruckLoad()
    {

    }

    public override void Start()
    {

    }

    public void CheckLoad()
    {
        bool loaded = true;
        if (vehicleTruck.currentLoad == loadTruck && vehicleTruck.loadJoint!=null)
        {
            loaded = true;
        }
        else
        {
            loaded = false;
        }

        // The mission manager is notified only when the state changes, not on every step.
        if (isFull != loaded)
        {
            isFull = loaded;
            MissionManager.Instance.SetMissionChanged(this);

        }

    }

    public void FixedUpdate()
    {
        CheckLoad();
    }

	public override void Update() {

    }

    public override void OnDrawGizmos()
    {
      
    }
}
