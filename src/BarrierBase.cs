/*
 * Drives a hinge-jointed barrier from an on/off button signal by flipping the sign of the hinge
 * motor's target velocity. Awake sets the starting direction. SetButtonReceiver ignores repeated
 * states, may start a camera focus coroutine according to zoomtype, and then reverses or restores
 * the motor.
 */
using UnityEngine;

public class BarrierBase : MonoBehaviour, IButton
{
	public HingeJoint hingeJoint;
	[PreFabOverride]
	public bool openFromStart;
	private bool opened;

	private float velocity = 40;
	[PreFabOverride]
	public ZOOMTYPE zoomtype = ZOOMTYPE.ALWAYS;

	public  void SetButtonReceiver(bool pState)
	{
		// A repeated signal with the same state returns here, so the camera zoom fires only on a
		// real change.
		if (opened == pState)
		{
			return;
		}
		opened = pState;

		var cameraFocusPoint = gameObject.GetComponent<CameraFocusPoint>();
		switch (zoomtype)
		{
			case ZOOMTYPE.NONE:
				break;
			case ZOOMTYPE.ON:
				if (cameraFocusPoint != null && pState)
				{
					StartCoroutine(PlatformUtils.SetCamera(cameraFocusPoint));
				}
				break;
			case ZOOMTYPE.OFF:
				if (cameraFocusPoint != null && !pState)
				{
					StartCoroutine(PlatformUtils.SetCamera(cameraFocusPoint));
				}
				break;
			case ZOOMTYPE.ALWAYS:
				if (cameraFocusPoint != null)
				{
					StartCoroutine(PlatformUtils.SetCamera(cameraFocusPoint));
				}
				break;

			default:
				break;
		}

		// A false signal gives back the Awake direction (+40, or -40 with openFromStart), and a
		// true signal reverses it.
		if (pState)
		{
			velocity = openFromStart ? 40 : -40;

		}
		else
		{
			velocity = openFromStart ? -40 : 40;
		}
		var m = hingeJoint.motor;
		m.targetVelocity = velocity;
		hingeJoint.motor = m;
	}


	void Awake()
	{
		if (openFromStart)
		{
			velocity = -40;
		}
		var m = hingeJoint.motor;
		m.targetVelocity = velocity;
		hingeJoint.motor = m;
	}

	void Start()
	{

	}

	void Update()
	{

	}
}
