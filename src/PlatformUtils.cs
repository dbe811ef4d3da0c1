using UnityEngine;
using System.Collections;

public class PlatformUtils
{
	/// <summary>
	/// Turns the main camera to the focus point, or to the area's current car when the area holds one.
	/// </summary>
	public static IEnumerator SetCamera(CameraFocusPoint pCameraFocusPoint, CameraFocusTriggerArea pCameraFocusTriggerArea = null)
	{
		var target = pCameraFocusPoint.cameraFocusPoint;
		if (pCameraFocusTriggerArea != null && pCameraFocusTriggerArea.currentCar != null)
		{
			target = pCameraFocusTriggerArea.currentCar.transform;
		}
		if (target != null && Camera.main != null)
		{
			Camera.main.transform.LookAt(target.position);
		}
		yield return null;
	}

	public static Vector3 RotatePointAroundPivot(Vector3 pPoint, Vector3 pPivot, Vector3 pAngles)
	{
		return Quaternion.Euler(pAngles) * (pPoint - pPivot) + pPivot;
	}
}
