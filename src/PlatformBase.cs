/*
 * Moves a platform rigidbody along a PlatformPath by advancing a 0..1 fraction each physics step,
 * easing the speed near the ends. In LOOP mode an active platform shuttles between the ends and
 * pauses waitingTime at each one through WaitLoop. In ONEWAY mode activation drives it toward the
 * end and deactivation drives it back toward the start. SetButtonReceiver switches activation and
 * may focus the camera. FixedUpdate sets the engine sound from the platform's speed and plays a
 * stop sound on arrival.
 */
using UnityEngine;
using System.Collections;

public class PlatformBase : MonoBehaviour, IButton
{
	
	public PlatformType platformType;
	public CameraFocusTriggerArea cameraFocusTriggerArea;
	[PreFabOverride]
	public bool activated;
	[PreFabOverride]
	public float waitingTime = 2;
	[PreFabOverride]
	public float speedMultiplicator = 2;
	public PlatformPath path;
	#pragma warning disable CS0649
	
	public GameObject platform;
	public float percent;
	private float length;
	private float breakFactor;
	private float shouldBreakFactor;
	/// <summary>
	/// Sign of travel in LOOP mode: 1 toward the end, -1 toward the start, and 0 while WaitLoop
	/// pauses.
	/// </summary>
	private int direction = 1;
	private Rigidbody rb;
	[PreFabOverride]
	public bool swapEndpoint;


	#region IButton implementation
	[HideInInspector]
	private bool stopSoundPlayed  = true;
	private DarkTonic.MasterAudio.PlaySoundResult engineSound;
	private DarkTonic.MasterAudio.PlaySoundResult stopSound;
	[PreFabOverride]
	public ZOOMTYPE zoomtype = ZOOMTYPE.ALWAYS;

	public virtual void SetButtonReceiver(bool pState)
	{
		// The trigger area is reset on every false signal, even one that leaves activated
		// unchanged.
		if (!pState && cameraFocusTriggerArea != null)
		{
			cameraFocusTriggerArea.Reset();
		}
		if (activated != pState)
		{
			var cameraFocusPoint = gameObject.GetComponent<CameraFocusPoint>();
			switch (zoomtype)
			{
				case ZOOMTYPE.NONE:
					break;
				case ZOOMTYPE.ON:
					if (cameraFocusPoint != null && pState)
					{
						StartCoroutine(PlatformUtils.SetCamera(cameraFocusPoint, cameraFocusTriggerArea));
					}
					break;
				case ZOOMTYPE.OFF:
					if (cameraFocusPoint != null && !pState)
					{
						StartCoroutine(PlatformUtils.SetCamera(cameraFocusPoint, cameraFocusTriggerArea));
					}
					break;
				case ZOOMTYPE.ALWAYS:
					if (cameraFocusPoint != null)
					{
						StartCoroutine(PlatformUtils.SetCamera(cameraFocusPoint,cameraFocusTriggerArea));
					}
					break;

				default:
					break;
			}
		}
		activated = pState;
	}

	#endregion

	public void SetEndPoint()
	{
		rb = platform.GetComponent<Rigidbody>();
		if (swapEndpoint)
		{
			rb.gameObject.transform.position = path.GetPointOnPath(1.0f);
		}
		else
		{
			rb.gameObject.transform.position = path.GetPointOnPath(0.0f);
		}
	}

	public virtual void Start()
	{

	}

	public virtual void Awake()
	{
		engineSound = DarkTonic.MasterAudio.MasterAudio.PlaySound("engine_fork", 0f);
		// With swapEndpoint the platform starts at the end of the path and moves toward its start.
		if (swapEndpoint)
		{
			percent = 1;
			direction = -1;
		}
		length = path.GetPathLength();
		rb = platform.GetComponent<Rigidbody>();
	}

	void OnDrawGizmosSelected()
	{
	}

	public virtual void FixedUpdate()
	{
		if (!Application.isPlaying)
		{
			return;
		}
		switch (platformType)
		{
			case PlatformType.LOOP:
				if (activated)
				{
					rb.MovePosition(path.GetPointOnPath(percent));
					// The base step is the path fraction per physics step, scaled by an easing
					// factor of 0.5 at either end and 1.5 at the midpoint. For example, length 10,
					// fixedDeltaTime 0.02 and speedMultiplicator 2 give 0.004; at percent 0.25 the
					// factor is 1.0.
					var addPercent = Time.fixedDeltaTime / length * speedMultiplicator * direction;

					if (percent <= 0.5f)
					{
						addPercent *= percent * 2.0f + 0.5f;
					}
					if (percent > 0.5f)
					{
						addPercent *= (1 - percent) * 2.0f + 0.5f;
					}

					// Speed divided by 5 and clamped to 0..0.75 sets pitch and volume, so 2.5
					// units per second gives 0.5.
					var speed = rb.velocity.magnitude / 5.0f;
					speed = Mathf.Clamp(speed, 0, 0.75f);
					percent += addPercent;
					if (engineSound != null)
					{
						engineSound.ActingVariation.VarAudio.pitch = speed;
						engineSound.ActingVariation.VarAudio.volume = speed;
					}

					// Crossing an end clamps percent to exactly 0 or 1 and starts WaitLoop.
					// WaitLoop sets direction to 0, which holds percent at that end until the
					// pause is over.
					if (percent > 1)
					{
						percent = 1;
						StartCoroutine("WaitLoop");

					}
					if (percent < 0)
					{
						percent = 0;
						StartCoroutine("WaitLoop");

					}
				}
				else
				{
				}
				break;
			case PlatformType.ONEWAY:
				if (activated)
				{

					// ONEWAY uses the same easing with 0.3 instead of 0.5, so the factor is 0.3 at
					// the ends and 1.3 mid-path. The engine sound is started again if it was
					// stopped.
					if (percent < 1)
					{
						stopSoundPlayed = false;
						if (engineSound == null)
						{
							engineSound = DarkTonic.MasterAudio.MasterAudio.PlaySound("engine_fork", 0f);
						}
						rb.MovePosition(path.GetPointOnPath(percent));
						var addPercent = Time.fixedDeltaTime / length * speedMultiplicator;

						if (percent <= 0.5f)
						{
							addPercent *= percent * 2.0f + 0.3f;
						}
						if (percent > 0.5f)
						{
							addPercent *= (1 - percent) * 2.0f + 0.3f;
						}

						var speed = rb.velocity.magnitude / 5.0f;
						speed = Mathf.Clamp(speed, 0, 0.75f);
						if (engineSound != null)
						{
							engineSound.ActingVariation.VarAudio.pitch = speed;
							engineSound.ActingVariation.VarAudio.volume = speed;
						}

						percent += addPercent;
					}
					else
					{
						// stopSoundPlayed makes the stop sound play once per arrival. It is
						// cleared as soon as the platform moves again.
						if (!stopSoundPlayed)
						{
							stopSoundPlayed = true;
							DarkTonic.MasterAudio.MasterAudio.PlaySound("elevator_stop2");
						}
						if (engineSound != null)
						{
							engineSound.ActingVariation.Stop();
							engineSound = null;
						}
						percent = 1;	
					}
				}
				else
				{
					// A deactivated ONEWAY platform travels back toward percent 0 with the same
					// easing and sounds.
					if (percent > 0)
					{
						stopSoundPlayed = false;
						if (engineSound == null)
						{
							engineSound = DarkTonic.MasterAudio.MasterAudio.PlaySound("engine_fork", 0f);
						}
						rb.MovePosition(path.GetPointOnPath(percent));
						var addPercent = Time.fixedDeltaTime / length * speedMultiplicator;

						if (percent <= 0.5f)
						{
							addPercent *= percent * 2.0f + 0.3f;
						}
						if (percent > 0.5f)
						{
							addPercent *= (1 - percent) * 2.0f + 0.3f;
						}

						var speed = rb.velocity.magnitude / 5.0f;
						speed = Mathf.Clamp(speed, 0, 0.75f);
						if (engineSound != null)
						{
							engineSound.ActingVariation.VarAudio.pitch = speed;
							engineSound.ActingVariation.VarAudio.volume = speed;
						}

						percent -= addPercent;
					}
					else
					{
						percent = 0;
						if (!stopSoundPlayed)
						{
							stopSoundPlayed = true;
							DarkTonic.MasterAudio.MasterAudio.PlaySound("elevator_stop2");
						}
						if (engineSound != null)
						{
							engineSound.ActingVariation.Stop();
							engineSound = null;
						}
					}
				}
				break;
			default:
				break;
		}
	}

	private IEnumerator WaitLoop()
	{
		// A zero direction zeroes the LOOP step. Afterwards travel heads away from whichever end
		// percent was clamped to.
		direction = 0;
		DarkTonic.MasterAudio.MasterAudio.PlaySound("elevator_stop21", 0.5f);
		yield return new WaitForSeconds(waitingTime);
		if (percent == 1)
		{
			direction = -1;
		}
		else
		{
			direction = 1;
		}
	}
}
