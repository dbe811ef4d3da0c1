/*
 * Raises and lowers a hinged bridge flap from an on/off button signal. Awake sets the hinge limits
 * to lowerLimit..higherLimit and starts the motor in its initial direction. SetButtonReceiver
 * ignores repeated states, may start a camera focus coroutine according to zoomtype, and then
 * reverses or restores the motor through SetAngle.
 */
using UnityEngine;

public class MovableBridgeBase : MonoBehaviour, IButton
{
	public HingeJoint hingeFlap;
	private float angle;
	public float higherLimit;
	public float lowerLimit = -75;
	private Quaternion initialRotation;
	[PreFabOverride]
	public bool openFromStart;
	private bool opened;
	public Rigidbody body;
	[PreFabOverride]
	public ZOOMTYPE zoomtype = ZOOMTYPE.ALWAYS;
	// Use this for initialization

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	}

	public void SetButtonReceiver(bool pState)
	{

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


		// A false signal gives back the Awake value (20, or -20 with openFromStart), and a true
		// signal flips its sign.
		if (pState)
		{
			angle = openFromStart ? 20 : -20;
		}
		else
		{
			angle = openFromStart ? -20 : 20;
		}

		SetAngle(angle);
	}

	void Awake()
	{
		if (openFromStart)
		{
			angle = -20;
		}
		else
		{
			angle = 20;
		}
		var limits = hingeFlap.limits;
		limits.max = higherLimit;
		limits.min = lowerLimit;
		hingeFlap.limits = limits;

		SetAngle(angle);
	}


	void FixedUpdate()
	{
	}

	/// <summary>
	/// pAngle is written as the motor's target velocity, so its sign sets the turning direction.
	/// JointMotor is a struct, which is why it is copied, edited and written back. body is woken so
	/// a sleeping rigidbody responds.
	/// </summary>
	public void SetAngle(float pAngle)
	{
		var m = hingeFlap.motor;
		m.targetVelocity = pAngle;
		hingeFlap.motor = m;
		body.WakeUp();
	}
}
