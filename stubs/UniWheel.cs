// Stand-in for the vehicles' wheel plug-in: keeps the RPM limit, torque and brake set on it (no wheel physics).
using UnityEngine;

public class UniWheel : Component
{
	public float maximumRPM;
	public float axisTorque;
	public float axisBrake;
}
