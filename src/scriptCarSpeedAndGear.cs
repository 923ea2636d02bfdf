using UnityEngine;

/// <summary>
/// Holds the player's gearbox and vehicle during a race for the gameplay UI. It sits on the scene
/// object that also holds the MobileInput.
/// </summary>
public class scriptCarSpeedAndGear : MonoSingleton<scriptCarSpeedAndGear>
{
	private GearboxTransmission _gearBoxTransmission;
	private VehicleParent _vehicleParent;

	void Awake()
	{
		Instance = this;
	}

	public GearboxTransmission GetSetGearBoxTransmissionInstance
	{
		get { return _gearBoxTransmission; }
		set { _gearBoxTransmission = value; }
	}

	public VehicleParent GetSetVehicleParentInstance
	{
		get { return _vehicleParent; }
		set { _vehicleParent = value; }
	}
}
