using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's gearbox and vehicle during a race for the gameplay UI, and handles the car
/// control panel's paddle and gear buttons. It sits on the scene object that also holds the
/// MobileInput.
/// </summary>
public class scriptCarSpeedAndGear : MonoSingleton<scriptCarSpeedAndGear>
{
	private GearboxTransmission _gearBoxTransmission;
	private VehicleParent _vehicleParent;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Wired to the paddle's press (true) and release (false): the accel, the paddle's sprite and
	/// the rev needle follow it.
	/// </summary>
	public void Paddle(bool pressed)
	{
		GetComponent<MobileInput>().SetAccel(pressed ? 1 : 0);
		scriptUI.Instance.GetPaddleButton.GetComponent<Image>().sprite = scriptUI.Instance.GetPaddleSprites[pressed ? 1 : 0];
		scriptSpeedoMeter.Instance.instance = pressed ? scriptSpeedoMeter.RevEngineEnum.high : scriptSpeedoMeter.RevEngineEnum.low;
	}

	/// <summary>
	/// Wired to the gear up button: one gear up, up to the top gear. The shift is rated by the rev
	/// needle: perfect from 120 degrees, good from 100.
	/// </summary>
	public void GearUp()
	{
		if (_gearBoxTransmission.currentGear >= _gearBoxTransmission.gears.Length - 1)
			return;
		_gearBoxTransmission.currentGear++;
		ShowGearNumber();

		if (scriptSpeedoMeter.Instance.NeedleAngle >= 120)
		{
			scriptRaceControll.Instance.GetSetPerfecShift++;
			scriptUI.Instance.GetGoodPerfectShift.text = "Perfect";
		}
		else if (scriptSpeedoMeter.Instance.NeedleAngle >= 100)
		{
			scriptRaceControll.Instance.GetSetGoodShift++;
			scriptUI.Instance.GetGoodPerfectShift.text = "Good";
		}
		else
		{
			scriptUI.Instance.GetGoodPerfectShift.text = "";
		}
	}

	/// <summary>
	/// Wired to the gear down button: one gear down, down to neutral (gear 1).
	/// </summary>
	public void GearDown()
	{
		if (_gearBoxTransmission.currentGear > 1)
			_gearBoxTransmission.currentGear--;
		ShowGearNumber();
	}

	/// <summary>
	/// Shows the gearbox's gear less one, so 0 is neutral.
	/// </summary>
	private void ShowGearNumber()
	{
		scriptUI.Instance.GetGearNumberText.text = (_gearBoxTransmission.currentGear - 1).ToString();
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
