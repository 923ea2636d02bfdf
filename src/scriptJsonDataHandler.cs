/*
 * Saves the player's cars, coins, race progress and pre-race purchases to PlayerPrefs as JSON
 * through Newtonsoft, and tracks the currently selected car. Purchased cars are kept as one list
 * of scriptVehicleData under "PurchasedCarData". Every save reads that list, replaces or adds
 * entries matched by car name, and writes it back. Start calls FetchAndSetData, which copies
 * stored values onto the garage's vehicle transforms, picks the car whose select flag is set, and
 * restores coins, race data and pre-race items. The gas, engine-oil and gear-oil setters change
 * the selected car's data and rewrite the stored list at once, so they need a selected car.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class scriptJsonDataHandler : MonoSingleton<scriptJsonDataHandler> 
{
	/// <summary>
	/// Stays null until a car is bought or a saved car with its select flag is loaded;
	/// scriptNotification checks it to decide whether any car is selected.
	/// </summary>
	[SerializeField] private Transform _currentSelectedCar;
	[SerializeField] private scriptVehicleUpgradedInfo _currentSelectedCarUpdateInfo;
	/// <summary>
	/// Balance written to "CoinData" when FetchAndSetData ends with no selected car.
	/// </summary>
	[SerializeField] private float _startingCoins;
	
	/// <summary>
	/// Stored and returned as a raw string under "Time_6_Hours"; nothing here parses it.
	/// </summary>
	public string GetSetTime_6_Hours
	{
		get
		{
			return PlayerPrefs.GetString("Time_6_Hours"); 
		}
		set
		{
			PlayerPrefs.SetString("Time_6_Hours", value); 
		}
	}
	public Transform GetSetSelctedCar
	{
		get
		{
			return _currentSelectedCar; 
		}
	}
	public scriptVehicleUpgradedInfo GetSetSelctedCarUpgradedInfo
	{
		get
		{
			return _currentSelectedCarUpdateInfo; 
		}
	}

	/// <summary>
	/// Gets the set engine oil value.
	/// </summary>
	/// <value>The engine oil value. 0 is no engine oil and 15 is normal value.</value>
	public int EngineOilValue
	{
		get
		{
			return _currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle;
		}
		set
		{
			// Writes through to the selected car's data object, then JsonUpdateCarData rewrites
			// the stored list with it.
			_currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle = value;
            JsonUpdateCarData();
		}
	}

    /// <summary>
    /// Gets the value of the currently selected race car settings to the localmemory
    /// </summary>
    /// <value>The 0 means to gas left and 15 means full tank.</value>
    public int GasValue
    {
		get
		{
			// A value of 0 or less makes scriptNotification.IsCarRefill block the race menu.
			return _currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetGasValue;
		}
		set
		{
			_currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetGasValue = value;
            JsonUpdateCarData();
        }
	}

    /// <summary>
    /// Gets the gear oil toggle.
    /// </summary>
    /// <value>The 0 means gear need some maintance to operate smooth and 15 means full tank.</value>
    public int GearOilValue
    {
        get
		{
			return _currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetGearOilToggle;
		}
        set
		{
			_currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetGearOilToggle = value;
            JsonUpdateCarData();
        }
    }

    public int InitGearRatios{
        get {
			// Reads and writes the same GetSetGearOilToggle value as GearOilValue, then saves.
			return _currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetGearOilToggle;
		}
        set {
			_currentSelectedCarUpdateInfo.ReturnVehicleClassReferece.GetSetGearOilToggle = value;
            JsonUpdateCarData();
        }  
    }
		
	/// <summary>
	/// Saves the data of a purchased car.
	/// </summary>
	/// <param name="purchasedCar">Purchased car.</param>
	public void SavePurchasedCarData(Transform purchasedCar)
	{
		scriptVehicleUpgradedInfo vehicleInfo = purchasedCar.GetComponent<scriptVehicleUpgradedInfo> ();
		// The stored list is read first; if nothing has been stored yet it is null and is replaced
		// by an empty list further down.
		List<scriptVehicleData> savedCars = JsonConvert.DeserializeObject<List<scriptVehicleData>> (PlayerPrefs.GetString("PurchasedCarData"));
		vehicleInfo.ReturnVehicleClassReferece.GetSetBuyBool = true;
		// The first purchase becomes the selected car automatically; later purchases leave the
		// current selection unchanged.
		if (_currentSelectedCar == null) 
		{
			vehicleInfo.ReturnVehicleClassReferece.GetSetSelectBool = true;
			_currentSelectedCar = purchasedCar;
			_currentSelectedCarUpdateInfo = vehicleInfo;
			scriptUI.Instance.GetCarDisplayName.text = purchasedCar.name;
		}
		// A new car starts with gas, engine oil and gear oil all at 15.
		vehicleInfo.ReturnVehicleClassReferece.GetSetGasValue = 15;
		vehicleInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle = 15;
		vehicleInfo.ReturnVehicleClassReferece.GetSetGearOilToggle = 15;
		// Refreshes the services UI of the selected car, which is the new car only on a first
		// purchase.
		_currentSelectedCarUpdateInfo.UpdateSetvicesUI();
		if(savedCars == null){savedCars = new List<scriptVehicleData> ();}
		// Adds without looking for an existing entry of the same name, so buying the same car
		// twice stores two entries.
		savedCars.Add (vehicleInfo.ReturnVehicleClassReferece);
		string json = JsonConvert.SerializeObject (savedCars);
		PlayerPrefs.SetString("PurchasedCarData", json);
	}

	/// <summary>
	/// Switchs the selected car.
	/// </summary>
	/// <param name="selectedCar">Selected car.</param>
	public void SwitchSelectedCar(Transform selectedCar)
	{	
		List<scriptVehicleData> savedCars = JsonConvert.DeserializeObject<List<scriptVehicleData>> (PlayerPrefs.GetString("PurchasedCarData"));
		// Both the new car and the current car are looked up by name in the stored list, so both
		// must already be in it.
		scriptVehicleData selectedData = savedCars.Find(x=>x.GetCarName==(selectedCar.name));
		selectedData.GetSetSelectBool = true;
		selectedData = savedCars.Find(x=>x.GetCarName==(_currentSelectedCar.name));
		selectedData.GetSetSelectBool = false;
		// The flag is changed in the stored copies and in the live components, so the saved list
		// and the scene agree.
		selectedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSelectBool = true;
		_currentSelectedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSelectBool = false;
		string json = JsonConvert.SerializeObject(savedCars);
		PlayerPrefs.SetString("PurchasedCarData", json);
		// The selection moves only after the list is saved; the services UI and display name then
		// follow the new car.
		_currentSelectedCar = selectedCar;
		_currentSelectedCarUpdateInfo = selectedCar.GetComponent<scriptVehicleUpgradedInfo>();
		_currentSelectedCarUpdateInfo.UpdateSetvicesUI();
		scriptUI.Instance.GetCarDisplayName.text = _currentSelectedCar.name;
	}

	/// <summary>
	/// Updates the color of the car when player changes the car color.
	/// </summary>
	/// <param name="otherCar">Other car.</param>
	public void UpdateCarColour(Transform otherCar)
	{
		// Replaces the stored entry for otherCar with its live data, which moves that entry to the
		// end of the list; a car not in the list leaves the list unchanged, but it is still
		// rewritten.
		List<scriptVehicleData> savedCars = JsonConvert.DeserializeObject<List<scriptVehicleData>> (PlayerPrefs.GetString("PurchasedCarData"));
		foreach (scriptVehicleData item in savedCars) 
		{
			if (item.GetCarName == otherCar.name) 
			{
				savedCars.Remove (item);
				savedCars.Add (otherCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece); 
				// Break is required because Remove and Add change the list, and continuing the
				// foreach would throw.
				break;
			}
		}
		string json = JsonConvert.SerializeObject (savedCars);
		PlayerPrefs.SetString("PurchasedCarData", json);
	}

	/// <summary>
	/// Jsons the update car data, This controll all the upgrade and any service modification made.
	/// </summary>
	public void JsonUpdateCarData()
	{
		// Same replace-by-name step as UpdateCarColour, but for the selected car; changes to its
		// data such as gas or oil are saved through here.
		List<scriptVehicleData> savedCars = JsonConvert.DeserializeObject<List<scriptVehicleData>> (PlayerPrefs.GetString("PurchasedCarData"));
		foreach (scriptVehicleData item in savedCars) {
			if (item.GetCarName == _currentSelectedCar.name) {
				savedCars.Remove (item);
				savedCars.Add (_currentSelectedCar.GetComponent<scriptVehicleUpgradedInfo> ().ReturnVehicleClassReferece);
				break;
			}
		}
		string json = JsonConvert.SerializeObject (savedCars);
		PlayerPrefs.SetString("PurchasedCarData", json);
	}

	/// <summary>
	/// Fetchs the and set any existing stored data from local memory
	/// </summary>
	public void FetchAndSetData()
	{
		// Saved entries are matched to the garage vehicle transforms by name; stored cars with no
		// matching transform are ignored.
		List<scriptVehicleData> savedCars = JsonConvert.DeserializeObject<List<scriptVehicleData>> (PlayerPrefs.GetString("PurchasedCarData"));
		if (savedCars != null) 
		{
			Transform[] siblingCarList = scriptGarageMenu.Instance.GetVehicleList;
			{
				foreach (Transform item in siblingCarList) 
				{
					scriptVehicleData savedCar = savedCars.Find(x =>x.GetCarName == item.name );
					if (savedCar != null) 
					{
						scriptVehicleUpgradedInfo vehicleInfo = item.GetComponent<scriptVehicleUpgradedInfo> ();
						// Copies each saved field onto the vehicle's live data object, then
						// applies the saved colour.
						vehicleInfo.ReturnVehicleClassReferece.GetSetEngineInfoArray = savedCar.GetSetEngineInfoArray; 
						vehicleInfo.ReturnVehicleClassReferece.GetSetDriveTrainInfoArray = savedCar.GetSetDriveTrainInfoArray; 
						vehicleInfo.ReturnVehicleClassReferece.GetSetBoltsOnsInfoArray = savedCar.GetSetBoltsOnsInfoArray; 
						vehicleInfo.ReturnVehicleClassReferece.GetSetBuyBool = savedCar.GetSetBuyBool;
						vehicleInfo.ReturnVehicleClassReferece.GetSetSelectBool = savedCar.GetSetSelectBool;
						vehicleInfo.ReturnVehicleClassReferece.GetSetGasValue = savedCar.GetSetGasValue;
						vehicleInfo.ReturnVehicleClassReferece.GetSetSyntheticGas = savedCar.GetSetSyntheticGas;
						vehicleInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle = savedCar.GetSetEngineOilToggle;
						vehicleInfo.ReturnVehicleClassReferece.GetSetSyntheticEngineOil = savedCar.GetSetSyntheticEngineOil;
						vehicleInfo.ReturnVehicleClassReferece.GetSetGearOilToggle = savedCar.GetSetGearOilToggle;
						vehicleInfo.ReturnVehicleClassReferece.GetSetSyntheticGearOil = savedCar.GetSetSyntheticGearOil;
						vehicleInfo.ReturnVehicleClassReferece.GetSetNitrousValue = savedCar.GetSetNitrousValue;
						vehicleInfo.ReturnVehicleClassReferece.GetSetNitrousLevel = savedCar.GetSetNitrousLevel;
                        vehicleInfo.ReturnVehicleClassReferece.GetSetIsCarAutomatic = savedCar.GetSetIsCarAutomatic;
                        vehicleInfo.ReturnVehicleClassReferece.GetSetInitGearRatios = savedCar.GetSetInitGearRatios;
                        vehicleInfo.ReturnVehicleClassReferece.GetSetChangedGearRatios = savedCar.GetSetChangedGearRatios;
                        vehicleInfo.SetCarColour(savedCar.GetSetCarColor);
                        // Set for every matched car; the else branch below resets it to the
                        // selected car's value.
                        scriptUI.Instance.GetAutoShiftToggle.isOn = savedCar.GetSetIsCarAutomatic;
						// If more than one entry has the select flag, the last one in the vehicle
						// array becomes the selected car.
						if (savedCar.GetSetSelectBool) 
						{
							_currentSelectedCar = item;
							_currentSelectedCarUpdateInfo = vehicleInfo;
                            _currentSelectedCarUpdateInfo.UpdateSetvicesUI();
                            scriptUI.Instance.GetCarDisplayName.text = savedCar.GetCarName;
						}
					}
				}
			}
		}
		// No selected car is treated as a fresh start: coins are reset to _startingCoins, saved
		// and shown.
		if (_currentSelectedCar == null) {
			scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin = _startingCoins;
			string json = JsonConvert.SerializeObject(scriptCoinSystem.Instance.GetSetCoinDataReference);
			PlayerPrefs.SetString("CoinData", json);
			scriptCoinSystem.Instance.UIUpdate ();
		}
		else 
		{
			// Otherwise the balance comes from the stored "CoinData" JSON.
			scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin = JsonConvert.DeserializeObject<CoinData>(PlayerPrefs.GetString("CoinData")).SetGetCurrentCoin;
			scriptCoinSystem.Instance.UIUpdate ();
            scriptUI.Instance.GetAutoShiftToggle.isOn = GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetIsCarAutomatic;
        }

		// Race data is loaded unless the stored string is the literal "RaceData". The cup calls
		// still run when deserialization yields null, using the RaceData that scriptRaceMenu
		// already holds.
		if (PlayerPrefs.GetString ("RaceData") != null && PlayerPrefs.GetString("RaceData") != "RaceData") 
		{
			RaceData getRaceData = JsonConvert.DeserializeObject<RaceData> (PlayerPrefs.GetString ("RaceData"));
			if (getRaceData != null) {
				scriptRaceMenu.Instance.ReturnRaceData = getRaceData;
			} 
			    // Enables the cup race types in the order C, B, A, Pro.
			    scriptRaceMenu.Instance.RaceTypeEnableMethod ("C Cup");
			    scriptRaceMenu.Instance.RaceTypeEnableMethod ("B Cup");
			    scriptRaceMenu.Instance.RaceTypeEnableMethod ("A Cup");
			    scriptRaceMenu.Instance.RaceTypeEnableMethod ("Pro Cup");
		}
		// Pre-race purchases are restored only when a car is selected.
		if (_currentSelectedCar != null) 
		{
			PreRaceItemsPurchase preraceData = JsonConvert.DeserializeObject<PreRaceItemsPurchase> (PlayerPrefs.GetString ("PreRacePurchasedItems"));
			if (preraceData != null) {
				scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference = preraceData;
				scriptPreRaceUpgrades.Instance.UIUpdate (preraceData.GetPreRacePurchasedItems);
			} 
		}
	}
		
	/// <summary>
	/// Saves the cup race data when any cup is won.
	/// </summary>
	/// <param name="i">iteration focus to detect where race has been won and what cup it is.</param>
	public void SaveCupRaceData(int i)
	{
		// A cup's count rises by one only when i + 1 exceeds it: with A Cup at 2, i = 2 raises it
		// to 3, while i = 0 or 1 leaves it at 2.
		RaceData raceData = scriptRaceMenu.Instance.ReturnRaceData;
		// A cup name that matches no case changes nothing, but the data is still saved.
		switch(scriptEntryPayOut.GetSetCupName)
		{
		case "A Cup":
			if (i + 1 > raceData.GetCup_A_Data) {
				raceData.GetCup_A_Data++;
			}
			break;
		case "B Cup":
			if (i + 1 > raceData.GetCup_B_Data) {
				raceData.GetCup_B_Data++;
			}
			break;
		case "C Cup":
			if (i + 1 > raceData.GetCup_C_Data) {
				raceData.GetCup_C_Data++;
			}
			break;
		case "Pro Cup":
			if (i + 1 > raceData.GetCup_Pro_Data) {
				raceData.GetCup_Pro_Data++;
			}
			break;
		}
		string json = JsonConvert.SerializeObject (raceData);
		PlayerPrefs.SetString ("RaceData", json);
		// The same object is saved and then handed back to scriptRaceMenu.
		scriptRaceMenu.Instance.ReturnRaceData = raceData;
	}

	public void QuickRaceDataIncrease()
	{
		RaceData raceData = scriptRaceMenu.Instance.ReturnRaceData;
		// Every quick race is counted, with no condition, and the whole RaceData is saved.
		raceData.GetQuickRaceData++;
		string json = JsonConvert.SerializeObject (raceData);
		PlayerPrefs.SetString ("RaceData", json);
		scriptRaceMenu.Instance.ReturnRaceData = raceData;
	}

	public void SavePreRacePurchasedItemData()
	{
		string json = JsonConvert.SerializeObject(scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference);
		PlayerPrefs.SetString("PreRacePurchasedItems", json);
	}

	public void SaveCoinsData()
	{
		// Call after changing the coin object so the stored balance and the coin UI match.
		string json = JsonConvert.SerializeObject(scriptCoinSystem.Instance.GetSetCoinDataReference);
		PlayerPrefs.SetString("CoinData", json);
		scriptCoinSystem.Instance.UIUpdate ();
	}

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// Loading runs in Start, after the Awake methods have set each Instance, because it calls
		// scriptGarageMenu, scriptUI and other singletons.
		FetchAndSetData();
	}
	
}
