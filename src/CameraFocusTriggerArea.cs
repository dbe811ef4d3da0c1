/*
 * Redirects a linked CameraFocusPoint to follow a focus-carrying rigidbody that enters this
 * trigger, and can undo that later. Start saves the linked point's original target. OnTriggerEnter
 * swaps in the entering object's target. Reset puts the saved target back and clears currentCar.
 */
using UnityEngine;

public class CameraFocusTriggerArea : MonoBehaviour
{
	public CameraFocusPoint linkedCameraFocusPoint;
	[PreFabOverride]
	public bool activateCar;
	[PreFabOverride]
	public bool triggerOnlyCars = true;
	public Transform savedCameraFocusPoint;
	private CameraFocusPoint triggerCameraFocusPoint;
	[HideInInspector]
	public VehicleBase currentCar;

	void Awake()
	{

	}

	// Use this for initialization
	void Start()
	{
		savedCameraFocusPoint = linkedCameraFocusPoint.cameraFocusPoint;
	}
	
	// Update is called once per frame
	void Update()
	{

	}

	void OnDrawGizmos()
	{
		var boxCollider = GetComponent<BoxCollider>();
		Gizmos.DrawWireCube(transform.position + boxCollider.center, boxCollider.size);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody == null)
		{
			return;
		}
		// Bodies carrying a VehicleDummy never take over the camera.
		var dummy = other.attachedRigidbody.gameObject.GetComponent<VehicleDummy>();
		if (dummy != null)
		{
			return;
		}
		var focusPoint = other.attachedRigidbody.gameObject.GetComponent<CameraFocusPoint>();
		if (focusPoint != null)
		{
			if (activateCar)
			{
			}
			if (!triggerOnlyCars)
			{
				linkedCameraFocusPoint.cameraFocusPoint = focusPoint.cameraFocusPoint;
			}
			else
			{
				// With triggerOnlyCars set, only a body that also has a VehicleBase redirects the
				// camera; any other focus-carrying body just clears currentCar.
				var car = other.attachedRigidbody.gameObject.GetComponent<VehicleBase>();
				if (car != null)
				{
					linkedCameraFocusPoint.cameraFocusPoint = focusPoint.cameraFocusPoint;
					currentCar = car;
				}
				else
				{
					currentCar = null;
				}
			}
		}
	}

	public void Reset()
	{
		// If no target was saved, Reset leaves the camera and currentCar unchanged.
		if (savedCameraFocusPoint != null)
		{
			linkedCameraFocusPoint.cameraFocusPoint = savedCameraFocusPoint;
			triggerCameraFocusPoint = null;
			currentCar = null;
		}
	}
}
