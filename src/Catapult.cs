/*
 * Turn table variant whose SetAngle wakes the joint's rigidbody and sets its target rotation to
 * -pAngle around X; the gizmo draws one red line from the base for each angles entry.
 */
using UnityEngine;

public class Catapult : TurnTableBase
{

	public override void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		var start = myBase.transform.position + transform.forward * 20;
		if (angles == null)
		{
			return;
		}
		for (var i = 0; i < angles.Length; i++)
		{
			Gizmos.DrawLine(myBase.transform.position, PlatformUtils.RotatePointAroundPivot(start, myBase.transform.position, new Vector3(0, 0, angles[i])));
		}
	}

	public override void SetAngle(float pAngle)
	{
		confJoint.GetComponent<Rigidbody>().WakeUp();
		confJoint.targetRotation = Quaternion.Euler(-pAngle, 0, 0);
	}
}
