using UnityEngine;

/// <summary>
/// Base of the driveable vehicles. Unity's trigger messages are handed on to ITrigger when the vehicle
/// implements it.
/// </summary>
public class VehicleBase : MonoBehaviour
{
	public bool isActivated;

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	void OnTriggerEnter(Collider pOther)
	{
		var trigger = this as ITrigger;
		if (trigger != null)
		{
			trigger.OnTriggerEnterVehicle(pOther);
		}
	}

	void OnTriggerStay(Collider pOther)
	{
		var trigger = this as ITrigger;
		if (trigger != null)
		{
			trigger.OnTriggerStayVehicle(pOther);
		}
	}

	void OnTriggerExit(Collider pOther)
	{
		var trigger = this as ITrigger;
		if (trigger != null)
		{
			trigger.OnTriggerExitVehicle(pOther);
		}
	}
}
