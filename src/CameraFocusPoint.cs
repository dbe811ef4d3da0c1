using UnityEngine;

/// <summary>
/// The point the camera looks at for this object.
/// </summary>
public class CameraFocusPoint : MonoBehaviour
{
	public Transform cameraFocusPoint;
}
