/*
 * Garage screen controller that previews one vehicle at a time from a fixed array of vehicle
 * transforms and opens the upgrade sub-menus. A static index picks the shown vehicle. NextVehicle
 * and PreviousVehicle keep that index inside the array bounds and then call DisplayVehicleInfo,
 * which activates only that vehicle, fills the cost, horsepower and name texts, and toggles the
 * colour panel. The engine, drivetrain and bolt-on openers return early when no car is selected.
 * Otherwise they hide the selection, button and upgrade-list panels before activating their own
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptGarageMenu : MonoSingleton<scriptGarageMenu> 
{
	[SerializeField] private Image _vehicleSelecionPanel;
	[SerializeField] private Text _carName;
	[SerializeField] private Text _cost;
	[SerializeField] private Text _hp;
	[SerializeField] private Image _vehicleListParent;
	[SerializeField] private Transform[] _vehicleList;
	[SerializeField] private Image _garageButtonPanel;
	[SerializeField] private Image _engineUpgradeMenu;
	[SerializeField] private Image _driveTrainUpgradeMenu;
	[SerializeField] private Image _boltsOnUpgradeMenu;
	[SerializeField] private Image _nitrousUpgradeMenu;	

	public Transform[] GetVehicleList
	{
		get{ return _vehicleList; }
	}

	/// <summary>
	/// Static, so the index belongs to the class and can be read through GetVehicleSerial without
	/// the singleton; it starts at 0, the first vehicle.
	/// </summary>
	private static int _serialNumber = 0;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		DisplayVehicleInfo();
	}

	/// <summary>
	/// True shows the selection panel and hides the upgrade list; false does the reverse.
	/// </summary>
	public void VehicleSelectionPanel(bool value)
	{
		scriptSoundManager.Instance.TapButton();
		scriptUI.Instance.GetUpgradeListPanel.gameObject.SetActive(!value);
		_vehicleSelecionPanel.gameObject.SetActive(value);
	}

	public void EngineUpgradeMenu(bool value)
	{
		scriptSoundManager.Instance.TapButton();

		if(scriptNotification.Instance.IsCarSelectedNotice())
			return;
		SettingsBeforeSwitchMenu();	
		_engineUpgradeMenu.gameObject.SetActive(value);
	}

	public void DriveTrainMenu(bool value)
	{
		scriptSoundManager.Instance.TapButton();

		if(scriptNotification.Instance.IsCarSelectedNotice())
			return;
		SettingsBeforeSwitchMenu();
		_driveTrainUpgradeMenu.gameObject.SetActive(value);
	}

	public void BoltMenu(bool value)
	{
		scriptSoundManager.Instance.TapButton();

		if(scriptNotification.Instance.IsCarSelectedNotice())
			return;
		SettingsBeforeSwitchMenu();
		_boltsOnUpgradeMenu.gameObject.SetActive(value);
	}

	public void NextVehicle()
	{
		scriptSoundManager.Instance.TapButton();
		// Stops at the last index: with 4 vehicles, index 3 is the highest reached and further
		// taps do nothing.
		if(_serialNumber < _vehicleList.Length - 1)
		{
			_serialNumber++;
			DisplayVehicleInfo();
		}
	}

	public void PreviousVehicle()
	{
		scriptSoundManager.Instance.TapButton();
		if(_serialNumber > 0)
		{
			_serialNumber--;
			DisplayVehicleInfo();
		}
	}

	public static int GetVehicleSerial
	{
		get{ return _serialNumber; }
	}

	private void SettingsBeforeSwitchMenu()
	{
		_vehicleSelecionPanel.gameObject.SetActive(false);
		_garageButtonPanel.gameObject.SetActive(false);
		scriptUI.Instance.GetUpgradeListPanel.gameObject.SetActive(false);
	}

	private void DisplayVehicleInfo()
	{
		_vehicleList[_serialNumber].gameObject.SetActive(true);
		foreach (Transform vehicles in _vehicleList) 
		{
			// IndexOf gives each transform's position, so every vehicle except the chosen index is
			// deactivated.
			if(System.Array.IndexOf(_vehicleList, vehicles) != _serialNumber)
				vehicles.gameObject.SetActive(false);
		}
		_vehicleList[_serialNumber].GetComponent<scriptVehicleInfo>().
			DislplayVehicleInfo(_cost, _hp, _carName);
		// The colour panel is shown only when the car held by
		// scriptUpgradeBuySelectSelectedButton.SetCurrentSelectedCar has its buy flag set.
		if(scriptUpgradeBuySelectSelectedButton.Instance.SetCurrentSelectedCar.
			GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetBuyBool)
		{
			scriptUI.Instance.GetVehicleColourPanel.gameObject.SetActive(true);
		}
		else 
			scriptUI.Instance.GetVehicleColourPanel.gameObject.SetActive(false);
	}
}
