/*
 * VehicleBase hands Unity's enter, stay and exit trigger messages here.
 */
using UnityEngine;

public interface ITrigger
{
	void OnTriggerEnterVehicle(Collider pOther);
	void OnTriggerStayVehicle(Collider pOther);
	void OnTriggerExitVehicle(Collider pOther);
}
