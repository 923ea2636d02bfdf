/*
 * Persists game progress in Unity PlayerPrefs behind one scene-wide instance. Most properties
 * build their key from the selected car's name plus a fixed suffix, so each car keeps its own
 * engine, drivetrain, oil, gas, nitrous, gearing and shift settings; a car named "Car1" stores its
 * engine upgrades under "Car1Engine". Coins, the time string, the quick race count and race-type
 * values use fixed or caller-given keys shared by all cars. The selected car must be set, in the
 * inspector or through GetSetSelctedCar, before any per-car property is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataCollection : MonoSingleton<DataCollection>
{
    /// <summary>
    /// Its name is the prefix of every per-car key, so while it is null each per-car getter and
    /// setter throws.
    /// </summary>
    [SerializeField]
    private Transform _selectedCar;
    [SerializeField]
    private List<Transform> _purchasedCarNameList;

    [SerializeField]
    private string _c_Cup = "C Cup";
    [SerializeField]
    private string _b_Cup = "B Cup";
    [SerializeField]
    private string _a_Cup = "A Cup";
    [SerializeField]
    private string _pro_Cup = "Pro Cup";
    // Use this for initialization
    void Awake ()
    {
        // Registers this object with MonoSingleton; without this assignment every
        // DataCollection.Instance read throws.
        Instance = this;
    }

    // Use this for initialization
    void Start ()
    {

    }

    public int[] GetSetSavedEngineInfo
    {
        // PlayerPrefsX handles the array and bool values that plain PlayerPrefs cannot store
        // directly.
        get { return PlayerPrefsX.GetIntArray(_selectedCar.name + "Engine"); }
        set { PlayerPrefsX.SetIntArray(_selectedCar.name + "Engine", value); }
    }

    public int[] GetSetSavedDriveTrainInfo
    {
        get { return PlayerPrefsX.GetIntArray(_selectedCar.name + "DriveTrain"); }
        set { PlayerPrefsX.SetIntArray(_selectedCar.name + "DriveTrain", value); }
    }

    public string GetSetTime_6_Hours
    {
        // Stored under a fixed key, so one value is shared by every car.
        get { return PlayerPrefs.GetString("Time"); }
        set { PlayerPrefs.SetString("Time", value); }
    }

    public int[] GetSetSavedBoltsOnesInfo
    {
        get { return PlayerPrefsX.GetIntArray(_selectedCar.name + "BoltsOns"); }
        set { PlayerPrefsX.SetIntArray(_selectedCar.name + "BoltsOns", value); }
    }

    public int GetSetNitrousLevelInfo
    {
        // For a car that never saved this key PlayerPrefs.GetInt returns 0, so a fresh car reads
        // level 0.
        get { return PlayerPrefs.GetInt(_selectedCar.name + "NitrousLevel"); }
        set { PlayerPrefs.SetInt(_selectedCar.name + "NitrousLevel", value); }
    }

    public int GetSetGasInfo
    {
        get { return PlayerPrefs.GetInt(_selectedCar.name + "Gas"); }
        set { PlayerPrefs.SetInt(_selectedCar.name + "Gas", value); }
    }

    public bool GetSetGasSynthetic
    {
        get { return PlayerPrefsX.GetBool(_selectedCar.name + "GasSynthetic"); }
        set { PlayerPrefsX.SetBool(_selectedCar.name + "GasSynthetic", value); }
    }

    public float[] GetSetGearRatio
    {
        get { return PlayerPrefsX.GetFloatArray(_selectedCar.name + "GearRatio"); }
        set { PlayerPrefsX.SetFloatArray(_selectedCar.name + "GearRatio", value); }
    }

    public float GetSetTopSpeed
    {
        get { return PlayerPrefs.GetFloat(_selectedCar.name + "TopSpeed"); }
        set { PlayerPrefs.SetFloat(_selectedCar.name + "TopSpeed", value); }
    }

    public int GetSetNitrousInfo
    {
        get { return PlayerPrefs.GetInt(_selectedCar.name + "Nitrous"); }
        set { PlayerPrefs.SetInt(_selectedCar.name + "Nitrous", value); }
    }

    public int GetSetEngineOilInfo
    {
        get { return PlayerPrefs.GetInt(_selectedCar.name + "EngineOil"); }
        set { PlayerPrefs.SetInt(_selectedCar.name + "EngineOil", value); }
    }

    public int GetSetQuickRaceCount
    {
        get { return PlayerPrefs.GetInt("QuickRaceCount"); }
        set { PlayerPrefs.SetInt("QuickRaceCount", value); }
    }

    public bool GetSetEngineOilSynthetic
    {
        get { return PlayerPrefsX.GetBool(_selectedCar.name + "EngineOilSynthetic"); }
        set { PlayerPrefsX.SetBool(_selectedCar.name + "EngineOilSynthetic", value); }
    }

    public int GetSetGearOilInfo
    {
        get { return PlayerPrefs.GetInt(_selectedCar.name + "GearOil"); }
        set { PlayerPrefs.SetInt(_selectedCar.name + "GearOil", value); }
    }

    public bool GetSetGearOilSynthetic
    {
        get { return PlayerPrefsX.GetBool(_selectedCar.name + "GearOilSynthetic"); }
        set { PlayerPrefsX.SetBool(_selectedCar.name + "GearOilSynthetic", value); }
    }

    public bool GetSetAtumaticShift
    {
        // The key string repeats the property name, e.g. "Car1GetSetAtumaticShift"; changing the
        // string would leave values already saved under the old key unread.
        get { return PlayerPrefsX.GetBool(_selectedCar.name + "GetSetAtumaticShift"); }
        set { PlayerPrefsX.SetBool(_selectedCar.name + "GetSetAtumaticShift", value); }
    }

    public void SavePurchaseCar(Transform value)
    {
    }

    private void PurchaseVeryFirstTime(Transform value)
    {
    }

    public void GetPurchasedCars()
    {
        var purchasedCarNameList = new List<string>(PlayerPrefsX.GetStringArray("PurchasedCars"));
    }

    public void SetSelectedCar(Transform value)
    {
    }

    private void UpgradeSettings(Transform value)
    {
    }

    public float SaveGetSetCoins
    {
        get { return PlayerPrefs.GetFloat("CurrentCoins"); }
        set
        {
            // Unlike the other setters, this one calls PlayerPrefs.Save so the coin balance is
            // written to disk at once rather than at Unity's own save point.
            PlayerPrefs.SetFloat("CurrentCoins", value);
            PlayerPrefs.Save();
        }
    }

    public Transform GetSetSelctedCar
    {
        get { return _selectedCar; }
        set
        {
            // Switches which car's keys every per-car property reads and writes; no stored values
            // are copied or saved here.
            _selectedCar = value;
        }
    }

    public int GetRaceType(string value)
    {
        // The caller's string is the key itself, so it shares the PlayerPrefs namespace with the
        // keys above, and a missing key gives 0.
        return PlayerPrefs.GetInt(value);
    }

    public void SetRaceTypeAndValue(string name, int value)
    {
        PlayerPrefs.SetInt(name,value);
    }
}
