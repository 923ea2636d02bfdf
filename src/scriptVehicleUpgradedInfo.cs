/*
 * Holds one car's saved state in scriptVehicleData and exposes it through
 * scriptVehicleUpgradedInfo, which also applies it to the scene. ReturnVehicleClassReferece hands
 * out the same instance, so callers such as scriptUpgradeItemInfo change the car's state directly.
 * UpdateSetvicesUI maps the service values onto scrollbars and toggles, and SetCarColour swaps the
 * body material and records the chosen colour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable record with one property per field; the properties add no checks.
/// </summary>
[Serializable]
public class scriptVehicleData
{
    [SerializeField]
    private bool _buy;
    [SerializeField]
    private bool _select;
    [SerializeField]
    private bool _syntheticGas;
    [SerializeField]
    private bool _syntheticEngineOil;
    [SerializeField]
    private bool _syntheticGearOil;
    [SerializeField]
    private string _carName;
    [SerializeField]
    private int _gasValue;
    [SerializeField]
    private int _nitrousValue;
    [SerializeField]
    private int _engineOilToggle;
    [SerializeField]
    private int _gearOilToggle;
    [SerializeField]
    private int _nitrousLevel;
    [SerializeField]
    private bool _isAutomatic;
    /// <summary>
    /// Level per engine slot. scriptUpgradeItemInfo indexes it with _serialNumber, so engine slots
    /// stay below 5.
    /// </summary>
    [SerializeField]
    private int[] _engineUpdateArray = new int[5];
    /// <summary>
    /// Drive-train levels. A value above zero in slot 2 enables the adjustable transmission panel,
    /// and slots 2 and 3 are tied to the transmission and tires products.
    /// </summary>
    [SerializeField]
    private int[] _driveTrainUpdateArray = new int[4];
    /// <summary>
    /// Bolt-on levels, six slots by default.
    /// </summary>
    [SerializeField]
    private int[] _boltsOnsUpdateArray = new int[6];

    [SerializeField]
    private float[] _initGearRatiosArray;
    [SerializeField]
    private float[] _changedGearRatiosArray;

    public enum CarColorEnum
    {
        Origional,
        Red,
        Blue,
        White,
        Yellow,
        Black,
        Gray,
        Orange,
        Pink
    }
    [SerializeField]
    private CarColorEnum _carColor;

    public string GetCarName { get { return _carName; } set { _carName = value; } }
    /// <summary>
    /// These setters replace the whole array, so assigning a shorter array narrows the valid slot
    /// range for every upgrade row.
    /// </summary>
    public int[] GetSetEngineInfoArray { get { return _engineUpdateArray; } set { _engineUpdateArray = value; } }
    public int[] GetSetDriveTrainInfoArray { get { return _driveTrainUpdateArray; } set { _driveTrainUpdateArray = value; } }
    public int[] GetSetBoltsOnsInfoArray { get { return _boltsOnsUpdateArray; } set { _boltsOnsUpdateArray = value; } }
    public int GetSetGasValue { get { return _gasValue; } set { _gasValue = value; } }
    public int GetSetNitrousValue { get { return _nitrousValue; } set { _nitrousValue = value; } }
    public int GetSetNitrousLevel { get { return _nitrousLevel; } set { _nitrousLevel = value; } }
    public int GetSetEngineOilToggle { get { return _engineOilToggle; } set { _engineOilToggle = value; } }
    public int GetSetGearOilToggle { get { return _gearOilToggle; } set { _gearOilToggle = value; } }

    public bool GetSetBuyBool { get { return _buy; } set { _buy = value; } }
    public bool GetSetSelectBool { get { return _select; } set { _select = value; } }
    public bool GetSetSyntheticGas { get { return _syntheticGas; } set { _syntheticGas = value; } }
    public bool GetSetSyntheticEngineOil { get { return _syntheticEngineOil; } set { _syntheticEngineOil = value; } }
    public bool GetSetSyntheticGearOil { get { return _syntheticGearOil; } set { _syntheticGearOil = value; } }

    public bool GetSetIsCarAutomatic { get { return _isAutomatic; } set { _isAutomatic = value; } }

    public float[] GetSetInitGearRatios { get { return _initGearRatiosArray; } set { _initGearRatiosArray = value; } }
    public float[] GetSetChangedGearRatios { get { return _changedGearRatiosArray; } set { _changedGearRatiosArray = value; } }

    public CarColorEnum GetSetCarColor { get { return _carColor; } set { _carColor = value; } }
}


public class scriptVehicleUpgradedInfo : MonoBehaviour
{
    [SerializeField]
    private scriptVehicleData sc_VehicleData;

    [SerializeField]
    private GameObject _carBody;
    /// <summary>
    /// Material restored for Origional; it is set in the inspector.
    /// </summary>
    [SerializeField]
    private Material _carOrigMaterial;

    private void Awake()
    {
        // Always overwritten with the GameObject name on load, whatever was serialized.
        sc_VehicleData.GetCarName = name;
    }

    void OnDrawGizmose()
    {
    }

    /// <summary>
    /// Returns the live instance, not a copy, so changes made through it are the car's state.
    /// </summary>
    public scriptVehicleData ReturnVehicleClassReferece
    {
        get { return sc_VehicleData; }
    }

    public void UpdateSetvicesUI()
    {
        // Values are divided by 10, so a gas value of 7 gives a scrollbar size of 0.7.
        scriptUI.Instance.GetGasScrollBar.size = sc_VehicleData.GetSetGasValue / 10f;
        scriptUI.Instance.GetNitousScrollBar.size = sc_VehicleData.GetSetNitrousValue / 10f;
        
        // There are three bands. Above 10 shows sprite 0 and switches on; 1 to 10 shows sprite 1
        // and switches on; 0 or less switches off and leaves the sprite unchanged. Example: 15
        // gives sprite 0, 4 gives sprite 1, 0 gives off. Gear oil below uses the same bands.
        if (sc_VehicleData.GetSetEngineOilToggle > 10)
        {
            scriptUI.Instance.GetEngineOilToggle.GetComponent<Toggle>().graphic.GetComponent<Image>().sprite = scriptUI.Instance.GetTogglesSprite[0];
            scriptUI.Instance.GetEngineOilToggle.isOn = true;
        }
        else if(sc_VehicleData.GetSetEngineOilToggle <= 10 && sc_VehicleData.GetSetEngineOilToggle > 0)
        {
            scriptUI.Instance.GetEngineOilToggle.GetComponent<Toggle>().graphic.GetComponent<Image>().sprite = scriptUI.Instance.GetTogglesSprite[1];
            scriptUI.Instance.GetEngineOilToggle.isOn = true;
        }
        else if(sc_VehicleData.GetSetEngineOilToggle <= 0)
        {
            scriptUI.Instance.GetEngineOilToggle.isOn = false;
        }

        if (sc_VehicleData.GetSetGearOilToggle > 10)
        {
            scriptUI.Instance.GetGearOilToggle.GetComponent<Toggle>().graphic.GetComponent<Image>().sprite = scriptUI.Instance.GetTogglesSprite[0];
            scriptUI.Instance.GetGearOilToggle.isOn = true;
        }
        else if (sc_VehicleData.GetSetGearOilToggle <= 10 && sc_VehicleData.GetSetGearOilToggle > 0)
        {
            scriptUI.Instance.GetGearOilToggle.GetComponent<Toggle>().graphic.GetComponent<Image>().sprite = scriptUI.Instance.GetTogglesSprite[1];
            scriptUI.Instance.GetGearOilToggle.isOn = true;
        }
        else if (sc_VehicleData.GetSetGearOilToggle <= 0)
        {
            scriptUI.Instance.GetGearOilToggle.isOn = false;
        }
    }

    /// <summary>
    /// Each CarColorEnum member has a case: Origional restores _carOrigMaterial, and the rest take
    /// a material held by scriptUI. The colour is recorded in scriptVehicleData along with the
    /// material change. _carBody must carry a MeshRenderer, and a value outside the enum changes
    /// nothing.
    /// </summary>
    public void SetCarColour(scriptVehicleData.CarColorEnum color)
    {
        switch(color)
        {
            case scriptVehicleData.CarColorEnum.Red:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetRedMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Red;
                break;
            case scriptVehicleData.CarColorEnum.Blue:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetBlueMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Blue;
                break;
            case scriptVehicleData.CarColorEnum.White:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetWhiteMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.White;
                break;
            case scriptVehicleData.CarColorEnum.Origional:
                _carBody.GetComponent<MeshRenderer>().material = _carOrigMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Origional;
                break;
            case scriptVehicleData.CarColorEnum.Yellow:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetYellowMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Yellow;
                break;
            case scriptVehicleData.CarColorEnum.Black:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetBlackMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Black;
                break;
            case scriptVehicleData.CarColorEnum.Gray:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetGrayMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Gray;
                break;
            case scriptVehicleData.CarColorEnum.Orange:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetOrangeMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Orange;
                break;
            case scriptVehicleData.CarColorEnum.Pink:
                _carBody.GetComponent<MeshRenderer>().material = scriptUI.Instance.GetPinkMaterial;
                sc_VehicleData.GetSetCarColor = scriptVehicleData.CarColorEnum.Pink;
                break;
        }
    }
}
