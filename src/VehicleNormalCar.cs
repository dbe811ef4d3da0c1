/*
 * Vehicle type built on VehicleBase that also takes the vehicle trigger callbacks; every lifecycle
 * override runs the base step first, and GUI button events reach it only while enabled.
 */
using UnityEngine;

public class VehicleNormalCar : VehicleBase, ITrigger
{
	#region Properties
	
	[HideInInspector]
	public LoadTruck currentLoad;
    #endregion

    #region Methods
    public VehicleNormalCar()
	{
		
	}

	public override void OnEnable()
	{
		base.OnEnable();
		GameGUIController.ButtonPressed += ButtonPressed;
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		// Matching the add in OnEnable, this removal stops enable cycles from stacking handlers on
		// the static event.
		GameGUIController.ButtonPressed -= ButtonPressed;
	}

	public void OnTriggerEnterVehicle(Collider other)
	{

	}

	public void OnTriggerStayVehicle(Collider other)
	{

	}

	public void OnTriggerExitVehicle(Collider other)
	{
	}
	
	private void ButtonPressed(string pName)
	{
	}
	
	public override void Awake()
	{		
		base.Awake();
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
		if(isActivated)
		{
		}
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if(!isActivated)
			return;
	}
    #endregion
}
