/*
 * Serializable vehicle tuning: center of mass, RPM, steering, brake and motor limits.
 */
using UnityEngine;

[System.Serializable]
public class VehicleProperties
{
	public Transform centerOfMass;
	public float maxRPM;
	public float maxSteeringAngle;
	public float brakeTorque;
	public float maxMotorTorque;
}
