/*
 * Walks a character back and forth along a MovePath with a bouncing, rocking body, and kills it
 * when a vehicle touches it. FixedUpdate checks a capsule ahead. If the capsule is clear, it
 * advances the path distance and SetPositionLength moves, turns and animates the character. If
 * not, SetPositionWait resets the body pose. MakeDestruction runs at most once.
 */
using UnityEngine;

public class SelfWalking : MonoBehaviour, IExplosionDamage
{
	[PreFabOverride]
	public float speedFactor = 1;
	public MovePath movePath;
	[PreFabOverride]
	public bool reverseDirection;
	[Range(0f, 100f)]
	[PreFabOverride]
	public float startPercent;
	public Transform body;
	public float jumpFrequency = 1;
	public float jumpHigh = 1;
	public float hitDistance = 5;
	private float currentPosition;
	private float length;
	private Rigidbody rb;
	public LayerMask layermask;
	private RaycastHit hit;
	private bool alive = true;
	public float radius = 0.5f;
	public float height = 0.8f;
	private float startY;
	private float randomOffset;
	public float center = 0;
	private float waitingtime = 0;
	private void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer("Vehicles")
			|| collision.gameObject.layer == LayerMask.NameToLayer("VehiclePart"))
		{
			MakeDestruction();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Vehicles")
			|| collision.collider.gameObject.layer == LayerMask.NameToLayer("VehiclePart"))
		{
			MakeDestruction();
		}
	}

	public void MakeDestruction()
	{
		if (!alive)
		{
			return;
		}
		alive = false;
		// A RemoveStar result of -10 fails the level with the KILL reason. The blood effect, sound
		// and destruction happen either way.
		if (StarManager.Instance.RemoveStar() == -10)
		{
			MissionManager.Instance.MakeLevelFailedDelay(FAILREASON.KILL);
		}
		var bloodSplatter = PathologicalGames.PoolManager.Pools["Particles"].Spawn("BloodSplatter");
		bloodSplatter.position = transform.position;
		if (GameManager.Instance().useSound)
		{
			DarkTonic.MasterAudio.MasterAudio.PlaySound("squash");
		}
		Destroy(gameObject);
	}

	private void Start()
	{
		// startPercent is 0..100 of the path length, so 50 on a 20-unit path starts at distance
		// 10.
		currentPosition = movePath.length * (startPercent / 100.0f);
		length = movePath.length;
		rb = GetComponent<Rigidbody>();
		startY = body.transform.localPosition.y;
		randomOffset = Random.Range(0f, 100f);
		// The inspector value of layermask is replaced here by the level's shared mask.
		layermask = LevelManager.Instance.selfMovingLayerMask;
	}

	private void FixedUpdate()
	{
			
		// The capsule sits hitDistance ahead of the body. Its axis runs from center - height to
		// center + height vertically, which is -0.8..0.8 with the defaults.
		var somethingInTheWay = Physics.CheckCapsule(body.transform.position + transform.forward * hitDistance + transform.up * (height + center),  body.transform.position + transform.forward * hitDistance - transform.up * (height - center), radius, layermask);
		if (!somethingInTheWay)
		{
			// reverseDirection true walks toward increasing distance, false toward 0. Reaching
			// either end clamps the distance and flips the flag. Time.deltaTime inside FixedUpdate
			// is the fixed step.
			if (reverseDirection)
			{
				currentPosition = currentPosition + Time.deltaTime * speedFactor;
				if (currentPosition >= length)
				{
					currentPosition = length;
					reverseDirection = !reverseDirection;
				}
			}
			else
			{
				currentPosition = currentPosition - Time.deltaTime * speedFactor;

				if (currentPosition <= 0)
				{
					currentPosition = 0;
					reverseDirection = !reverseDirection;
				}
			}
			SetPositionLength();
		}
		else
		{
			SetPositionWait();
		}
	}

	private void OnDrawGizmosSelected()
	{
		if (movePath != null && !Application.isPlaying)
		{
			SetPosition();
		}
	}

	private void SetPosition()
	{	
		var pointOnPath = movePath.GetPointOnPolyLine(startPercent / 100.0f);
		transform.position = pointOnPath;
		// The walker faces a point 0.1 percent ahead in its travel direction. It uses the other
		// side when that point would fall outside 0..100.
		if (!reverseDirection)
		{
			if (startPercent > 0.1f)
			{
				transform.LookAt(movePath.GetPointOnPolyLine((startPercent - 0.1f) / 100.0f));
			}
			else
			{
				transform.LookAt(movePath.GetPointOnPolyLine((startPercent + 0.1f) / 100.0f));
			}
		}
		else
		{
			if (startPercent < 99.9f)
			{
				transform.LookAt(movePath.GetPointOnPolyLine((startPercent + 0.1f) / 100.0f));
			}
			else
			{
				transform.LookAt(movePath.GetPointOnPolyLine((startPercent - 0.1f) / 100.0f));
			}
		}
		pointOnPath.y += (Mathf.Sin(startPercent * jumpFrequency) + 1) * jumpHigh;

		var bodyAngle = body.localEulerAngles;
		bodyAngle.z = Mathf.Sin(startPercent * jumpFrequency / 2) * jumpHigh * 30;
		body.localEulerAngles = bodyAngle;
		transform.position = pointOnPath;
	}


	private void SetPositionLength()
	{
		var pointOnPath = movePath.GetPointOnPolyLineLength(currentPosition);
		rb.MovePosition(pointOnPath);
		var pointOnPathTarget = Vector3.zero;
		// The sample point lies 0.1 behind along travel, and LookRotation points from it to the
		// current point, so the walker faces the way it moves. Within 0.1 of an end the sample
		// moves to the other side so it stays on the path.
		if (reverseDirection)
		{
			if (currentPosition > 0.1f)
			{
				pointOnPathTarget = movePath.GetPointOnPolyLineLength(currentPosition - 0.1f);
			}
			else
			{
				pointOnPathTarget = movePath.GetPointOnPolyLineLength(currentPosition + 0.1f);
			}
		}
		else
		{
			if (currentPosition < length - 0.1f)
			{
				pointOnPathTarget = movePath.GetPointOnPolyLineLength(currentPosition + 0.1f);
			}
			else
			{
				pointOnPathTarget = movePath.GetPointOnPolyLineLength(currentPosition - 0.1f);
			}
		}

		rb.MoveRotation(Quaternion.LookRotation(pointOnPath - pointOnPathTarget));

		var bodyAngle = body.localEulerAngles;
		// Tilt and bounce follow the walked distance plus randomOffset, so walkers on the same
		// path stay out of step. With jumpHigh 1 the body rocks up to ±20 degrees and rises 0 to 2
		// units above startY.
		bodyAngle.z = Mathf.Sin((currentPosition + randomOffset) * jumpFrequency / 2) * jumpHigh * 20;
		body.localEulerAngles = bodyAngle;

		var bodyPos = body.localPosition;
		bodyPos.y = (Mathf.Sin((currentPosition + randomOffset) * jumpFrequency) + 1) * jumpHigh + startY;
		body.localPosition = bodyPos;

	}

	private void SetPositionWait()
	{
		// Waiting removes the rocking and bounce, leaving the body level at its start height.
		body.localEulerAngles = Vector3.zero;

		var bodyPos = body.localPosition;
		bodyPos.y =  startY;
		body.localPosition = bodyPos;
	}

	private float GetAngle(Vector3 pA, Vector3 pB)
	{
		var fromXZ = pA.z - pB.z;
		var fromXY = pA.x - pB.x;
		var targetAngle = Mathf.Atan2(fromXZ, fromXY) * Mathf.Rad2Deg - 90;
		return targetAngle;
	}
}
