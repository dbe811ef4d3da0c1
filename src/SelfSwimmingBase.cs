/*
 * Propels a floating vehicle along a MovePath with forces instead of wheels, using the same
 * target-ahead steering as the wheeled version. MyUpdate advances the target and computes a
 * clamped steering value. FixedUpdate raycasts toward the target and, when nothing is hit and the
 * vehicle is active, pushes it from enginePosition and turns it with a yaw torque. backPS plays
 * only while the vehicle is being pushed.
 */
using UnityEngine;

public class SelfSwimmingBase : MonoBehaviour, IDeactiveVehicle
{

	private Vector3 currentTargetPosition;
	public VehicleProperties vehicleProperties;
	public Transform enginePosition;
	public float steering;
	public MovePath myPath;
	public LayerMask layermask;
	private RaycastHit hit;
	public float steeringForce = 50f;
	public Transform[] frontRayCast;
	public float hitDistance = 5;
	public bool isActive = true;
	public ParticleSystem backPS;


	public float maxWPDistance = 5;
	private float maxWPDistanceSave = 5;
	[Range(0f, 100f)]
	[PreFabOverride]
	public float startPercent;
	public bool somethingInTheWay;
	private float currentWPDistance;
	private float currentPathDistance;
	private float maxPathDistance;

	private float frac;
	private float breakFrac;
	private Rigidbody rb;


	public virtual void DeactivateVehicle()
	{
		isActive = false;
	}

	private Vector3 GetPointOnPath()
	{

		currentWPDistance = Vector3.Distance(transform.position, currentTargetPosition);
		// Within maxWPDistance the target moves ahead by the shortfall and wraps past the path
		// end, which keeps it roughly maxWPDistance away.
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

	public virtual void Awake()
	{
		rb = GetComponent<Rigidbody>();
	}

	public virtual void Start()
	{
		GetComponent<Rigidbody>().centerOfMass = vehicleProperties.centerOfMass.localPosition;
		maxPathDistance = myPath.length;
		// startPercent is 0..100 of the path length, so 50 on a 60-unit path starts at distance
		// 30.
		currentPathDistance = (startPercent / 100.0f) * myPath.length;
		currentTargetPosition = myPath.GetPointOnPolyLineLength(currentPathDistance);
		maxWPDistanceSave = maxWPDistance;
	}


	private void MyUpdate()
	{
		if (isActive)
		{
			currentTargetPosition = GetPointOnPath();
			currentTargetPosition.y = transform.position.y;

			steering = GetAngle() + GetCarAngle();
			steering = -steering;
			// Wrapping to -180..180 lets the clamp take the short way round, so 350 becomes -10
			// instead of a full turn.
			if (steering < -180)
			{
				steering += 360;
			}
			if (steering > 180)
			{
				steering -= 360;
			}
			steering = Mathf.Clamp(steering, -vehicleProperties.maxSteeringAngle, vehicleProperties.maxSteeringAngle);
		}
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
		somethingInTheWay = false;
		for (var i = 0; i < frontRayCast.Length; i++)
		{
			var direction = (transform.position - currentTargetPosition).normalized;
			if (Physics.Raycast(frontRayCast[i].position, -direction, out hit, hitDistance, layermask))
			{
				somethingInTheWay = true;
			}
		}
		// An inactive vehicle counts as blocked, which stops the particles and all propulsion.
		if (!isActive)
		{
			somethingInTheWay = true;
		}

		if (!somethingInTheWay)
		{
			if (!backPS.isPlaying)
			{
				backPS.Play();
			}
		}
		else
		{
			if (!backPS.isStopped)
			{
				backPS.Stop();
			}
		}
		if (!somethingInTheWay)
		{
			// heading is forward flattened onto the horizontal and reversed: forward (0,0,1) gives
			// (-1,0,0), then (0,0,-1). The push uses maxMotorTorque as a force at enginePosition,
			// and the yaw torque is steering * steeringForce.
			var forward = Vector3.Cross(transform.forward, Vector3.up);
			var heading = Vector3.Cross(forward, Vector3.up);

			rb.AddForceAtPosition(heading * vehicleProperties.maxMotorTorque, enginePosition.position, ForceMode.Force);
			rb.AddRelativeTorque(0f, steering * steeringForce, 0f, ForceMode.Force);
		}
	}
}
