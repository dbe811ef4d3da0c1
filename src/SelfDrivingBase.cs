/*
 * Drives a wheeled vehicle along a MovePath by chasing a target point kept ahead of it. Each
 * physics step, MyUpdate moves the target and derives a clamped steering angle. If any front ray
 * toward the target hits something, it cuts the motor and applies full brakes. FixedUpdate then
 * turns the steering wheels and applies torque and brake on each axle. DeactivateVehicle stops
 * this loop and leaves the vehicle braked.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelfDrivingBase : MonoBehaviour, IDeactiveVehicle
{
	public List<AxleInfo> axleInfos;
	public VehicleProperties vehicleProperties;

	public float steering;
	private float currentMotor;

	private Vector3 currentTargetPosition;

	public MovePath myPath;
	private float currentWPDistance;
	private float currentPathDistance;
	private float maxPathDistance;

	private float frac;
	private float breakFrac;
	public LayerMask layermask;
	private RaycastHit hit;
	public Transform[] frontRayCast;

	/// <summary>
	/// Wheel torque is currentMotor * 50, so full drive gives -3750 on every motor wheel.
	/// </summary>
	private float motor = -75f;
	public bool isActive = true;
	public float maxWPDistance = 5;
	private float maxWPDistanceSave = 5;
	public float hitDistance = 5;
	[Range(0f, 100f)]
	[PreFabOverride]
	public float startPercent;


	public virtual void DeactivateVehicle()
	{
		isActive = false;
		frac = 0f;
		breakFrac = 1f;
		// frac is 0, so currentMotor becomes 0. MyUpdate skips its work while inactive, so
		// FixedUpdate keeps applying full brake.
		currentMotor = frac * motor;
	}

	public virtual void Start()
	{
		GetComponent<Rigidbody>().centerOfMass = vehicleProperties.centerOfMass.localPosition;
		maxPathDistance = myPath.length;
		// startPercent is 0..100 of the path length, so 25 on an 80-unit path puts the target at
		// distance 20.
		currentPathDistance = (startPercent / 100.0f) * myPath.length;
		currentTargetPosition = myPath.GetPointOnPolyLineLength(currentPathDistance);
		maxWPDistanceSave = maxWPDistance;

		// Each wheel on each axle is capped at vehicleProperties.maxRPM.
		for (var i = 0; i < axleInfos.Count; i++)
		{
			axleInfos[i].leftUniWheel.maximumRPM = vehicleProperties.maxRPM;
			axleInfos[i].rightUniWheel.maximumRPM = vehicleProperties.maxRPM;
		}
	}

	private void MyUpdate()
	{
		if (isActive)
		{
			currentTargetPosition = GetPointOnPath();
			currentTargetPosition.y = transform.position.y;
			// Target bearing plus yaw is negated and wrapped into -180..180, then clamped to
			// maxSteeringAngle. With yaw 0 and the target straight along -z, the bearing is
			// atan2(10, 0) = 90, minus 90 gives 0, so steering is 0.
			steering = GetAngle() + GetCarAngle();
			steering = -steering;

			if (steering < -180)
			{
				steering += 360;
			}
			if (steering > 180)
			{
				steering -= 360;
			}
			steering = Mathf.Clamp(steering, -vehicleProperties.maxSteeringAngle, vehicleProperties.maxSteeringAngle);

			var isSomethingInTheWayFrac = 1f;
			var somethingInTheWay = false;
			for (var i = 0; i < frontRayCast.Length; i++)
			{
				// Each ray points from its origin in the direction from the vehicle to the target,
				// not along the vehicle's forward axis.
				var direction = (transform.position - currentTargetPosition).normalized;
				if (Physics.Raycast(frontRayCast[i].position, -direction, out hit, hitDistance, layermask))
				{
					somethingInTheWay = true;
				}
			}
			if (somethingInTheWay)
			{
				isSomethingInTheWayFrac = 0f;
				breakFrac = 1f;
			}
			else
			{
				isSomethingInTheWayFrac = 1f;
				breakFrac = 0f;
			}
			currentMotor = isSomethingInTheWayFrac * motor;
		}
	}

	private Vector3 GetPointOnPath()
	{
		currentWPDistance = Vector3.Distance(transform.position, currentTargetPosition);
		// Within maxWPDistance of the target, the target advances by the shortfall: with
		// maxWPDistance 5 at distance 3 it moves 2 units. Past the path end it wraps, so 99 + 2 on
		// a 100-unit path becomes 1.
		if (currentWPDistance < maxWPDistance)
		{
			var calcualtedMaxWPDistance = maxWPDistance - currentWPDistance;
			currentPathDistance += calcualtedMaxWPDistance;
			if (currentPathDistance > maxPathDistance)
			{
				currentPathDistance -= maxPathDistance;
			}
		}
		return myPath.GetPointOnPolyLineLength(currentPathDistance);
	}

	private float GetAngle()
	{
		var fromXZ = transform.position.z - currentTargetPosition.z;
		var fromXY = transform.position.x - currentTargetPosition.x;
		var targetAngle = Mathf.Atan2(fromXZ, fromXY) * Mathf.Rad2Deg - 90;
		if (targetAngle < -180)
		{
			targetAngle += 360;
		}
		return targetAngle;
	}

	private float GetCarAngle()
	{
		var yawAngle = transform.eulerAngles.y;

		if (yawAngle > 180)
		{
			yawAngle -= 360;
		}
		if (yawAngle < -180)
		{
			yawAngle += 360;
		}
		return yawAngle;
	}

	public virtual void FixedUpdate()
	{
		MyUpdate();
		foreach (AxleInfo axleInfo in axleInfos)
		{
			if (axleInfo.steering)
			{
				axleInfo.leftUniWheel.transform.localEulerAngles = new Vector3(0.0f, steering * axleInfo.steeringFactor, 0f);
				axleInfo.rightUniWheel.transform.localEulerAngles = new Vector3(0.0f, steering * axleInfo.steeringFactor, 0f);
			}

			if (axleInfo.motor)
			{
				axleInfo.leftUniWheel.axisTorque = currentMotor * 50f;
				axleInfo.rightUniWheel.axisTorque = currentMotor * 50f;
				axleInfo.leftUniWheel.axisBrake = breakFrac * vehicleProperties.brakeTorque * 50f;
				axleInfo.rightUniWheel.axisBrake = breakFrac * vehicleProperties.brakeTorque * 50f;
			}
			else
			{
				axleInfo.leftUniWheel.axisTorque = 0.0f;
				axleInfo.rightUniWheel.axisTorque = 0.0f;
				axleInfo.leftUniWheel.axisBrake = breakFrac * vehicleProperties.brakeTorque * 50f;
				axleInfo.rightUniWheel.axisBrake = breakFrac * vehicleProperties.brakeTorque * 50f;
			}
		}
	}
}
