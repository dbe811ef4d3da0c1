using UnityEngine;

/// <summary>
/// A LoadTruck body entering the trigger while the truck carries none is fixed to it and becomes currentLoad.
/// </summary>
public class VehicleTruck : VehicleBase, ITrigger
{
	[HideInInspector]
	public LoadTruck currentLoad;
	[HideInInspector]
	public FixedJoint loadJoint;

	public void OnTriggerEnterVehicle(Collider pOther)
	{
		if (loadJoint != null || pOther.attachedRigidbody == null)
		{
			return;
		}
		var load = pOther.attachedRigidbody.gameObject.GetComponent<LoadTruck>();
		if (load != null)
		{
			loadJoint = gameObject.AddComponent<FixedJoint>();
			loadJoint.connectedBody = pOther.attachedRigidbody;
			currentLoad = load;
		}
	}

	public void OnTriggerStayVehicle(Collider pOther)
	{
	}

	public void OnTriggerExitVehicle(Collider pOther)
	{
	}
}
