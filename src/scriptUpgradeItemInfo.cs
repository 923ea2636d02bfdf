/*
 * Drives one row of the garage upgrade list for the currently selected car: instamce picks the
 * upgrade family and _serialNumber the slot in that car's scriptVehicleData. ShowSavedData copies
 * the saved level into _currentLevel through GetSetCurrentSelectItem, whose setter redraws the row
 * via Display. IncreaseLevel either pays with coins and writes the new level back through
 * SaveCarData, or registers itself on IAPManager and starts a store purchase. Once per enable,
 * LateUpdate grants a level through PurchaseWithIAP when the car's matching IAPCode is already
 * marked bought.
 */
using UnityEngine;

public class scriptUpgradeItemInfo : MonoBehaviour
{
    public enum UpgradeType
    {
        Engine,
        DriveTrain,
        BoltsOn,
        Nitrous
    }

    /// <summary>
    /// Lets the LateUpdate check run once per enable; OnDisable clears it so the check repeats on
    /// the next enable.
    /// </summary>
    private bool isChecked;

    [SerializeField]
    private string _upgradeName;
    [SerializeField]
    private int _currentLevel;
    [SerializeField]
    private int _maxLevel;
    /// <summary>
    /// Slot index into the selected car's engine, drive-train or bolt-on array. For DriveTrain, 2
    /// ties the row to the transmission product and the adjustable transmission panel, and 3 ties
    /// it to the tires product.
    /// </summary>
    [SerializeField]
    private int _serialNumber;
    /// <summary>
    /// One cost per level, read at _currentLevel, or at _currentLevel - 1 once the maximum is
    /// reached, so it needs at least _maxLevel entries.
    /// </summary>
    [SerializeField]
    private float[] _costs;
    /// <summary>
    /// Per-level payment kind: true means coins, false means a store purchase. It follows the same
    /// length rule as _costs.
    /// </summary>
    [SerializeField]
    private isIAPUpgrade[] _isVirtualMoney;
    [SerializeField] private UpgradeType instamce;
    // Use this for initialization
    private void Start()
    {
        ShowSavedData();
    }

    /// <summary>
    /// Swaps the upgrade list for the adjustable transmission panel only for drive-train slot 2,
    /// and only once that slot has a saved level above zero. Any other value does nothing.
    /// </summary>
    public void ShowAdjTransmission(int value)
    {

        if(value == 2)
            if (scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetDriveTrainInfoArray[2] > 0)
            {
                scriptUI.Instance.GetUpgradeListPanel.gameObject.SetActive(false);
                scriptUI.Instance.GetAdjTransmissionPanel.gameObject.SetActive(true);
                scriptAdjTransmission.Instance.SetGearRatioPanel();
            }
    }

    /// <summary>
    /// Assigning through GetSetCurrentSelectItem rather than _currentLevel is what triggers
    /// Display. A drive-train row may also open the transmission panel here.
    /// </summary>
    private void ShowSavedData()
    {
        switch (instamce)
        {
            case UpgradeType.Engine:
                GetSetCurrentSelectItem = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetEngineInfoArray[_serialNumber];
                break;
            case UpgradeType.DriveTrain:
                GetSetCurrentSelectItem = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetDriveTrainInfoArray[_serialNumber];
                ShowAdjTransmission(_serialNumber);
                break;
            case UpgradeType.BoltsOn:
                GetSetCurrentSelectItem = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetBoltsOnsInfoArray[_serialNumber];
                break;
            case UpgradeType.Nitrous:
                // Nitrous keeps a single level, not an array, so _serialNumber is not used.
                GetSetCurrentSelectItem = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetNitrousLevel;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The tap sound plays, the row is refreshed from saved data, and then the slot is shown. The
    /// drive-train and bolt-on handlers below use the same order.
    /// </summary>
    public void ShowEngineItem()
    {
        scriptSoundManager.Instance.TapButton();
        ShowSavedData();
        scriptGarageUpgradeItem.Instance.ShowEngine(_serialNumber);
    }

    public void ShowDriveTrainItem()
    {
        scriptSoundManager.Instance.TapButton();
        ShowSavedData();
        scriptGarageUpgradeItem.Instance.ShowDriveTrain(_serialNumber);
        // Closes the transmission panel that ShowSavedData may have opened for slot 2.
        if(_serialNumber != 2)
            scriptUI.Instance.GetAdjTransmissionPanel.gameObject.SetActive(false);
    }

    public void ShowBoltsOnsItem()
    {
        scriptSoundManager.Instance.TapButton();
        ShowSavedData();
        scriptGarageUpgradeItem.Instance.ShowBoltsOns(_serialNumber);
    }

    public void ShowNitrous()
    {
        scriptSoundManager.Instance.TapButton();
        // Stops before any data is loaded or panels change when IsCarSelectedNotice returns true.
        if (scriptNotification.Instance.IsCarSelectedNotice())
            return;
        ShowSavedData();
        scriptGarageMenu.Instance.VehicleSelectionPanel(false);
        scriptGarageUpgradeItem.Instance.Nitrous();
    }

    void OnEnable()
    {
        // Reloads the selected car's IAPCode flags from PlayerPrefs, so the isBought checks in
        // LateUpdate read the stored state.
        scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().LoadPlayerPrefs();
    }

    void OnDisable()
    {
        isChecked = false;
    }

    /// <summary>
    /// Runs after Start on the first frame, so the saved level is already loaded. Example:
    /// drive-train slot 3 at level 1 of 3, _isVirtualMoney[1] false, tires isBought true:
    /// PurchaseWithIAP raises the level to 2 and saves it. Engine and BoltsOn rows never grant
    /// here.
    /// </summary>
    private void LateUpdate()
    {
        if (!isChecked)
        {
            // The cap test comes first, so the flag array is never read at index _maxLevel.
            if(_currentLevel < _maxLevel && !_isVirtualMoney[_currentLevel]._isVirtualMoney)
            {
                
                switch (instamce)
                {
                    case UpgradeType.Engine:
                        break;
                    case UpgradeType.DriveTrain:
                        if(_serialNumber == 2)
                        {
                            if(scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TransmissionCodeT.isBought)
                            {
                                PurchaseWithIAP();
                            }
                        }
                        else if (_serialNumber == 3)
                        {
                            if (scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TiresCodeT.isBought)
                            {
                                PurchaseWithIAP();
                            }
                        }
                        break;
                    case UpgradeType.BoltsOn:
                        break;
                    case UpgradeType.Nitrous:
                        if (scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_NitrousCodeT.isBought)
                        {
                            PurchaseWithIAP();
                        }
                        break;
                    default:
                        break;
                }

                
            }

            isChecked = true;
        }
    }

    /// <summary>
    /// Coin example: 500 coins at level 1 with _costs[1] = 300 deducts 300, the level becomes 2,
    /// Display redraws, and SaveCarData stores 2. With 200 coins, the coin notification panel opens
    /// instead and nothing changes. At the maximum level, nothing happens.
    /// </summary>
    public void IncreaseLevel()
    {
        if (_currentLevel < _maxLevel)
        {
            if (_isVirtualMoney[_currentLevel]._isVirtualMoney)
            {
                if (scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin >= _costs[_currentLevel])
                {
                    scriptSoundManager.Instance.UpgradeInstallSounds();

                    scriptCoinSystem.Instance.DecreaseCoins(_costs[_currentLevel]);
                    GetSetCurrentSelectItem++;
                    SaveCarData();
                }
                else
                {
                    scriptUI.Instance.GetCoinNotificationPanel.gameObject.SetActive(true);
                }
            }
            else
            {
                Debug.Log("this prodect is inapp purchase");
                // The row is stored on IAPManager.UpgradeItem; the product code goes into
                // UpgradeItemIAPCODE just after PurchaseProduct is called.
                IAPManager.Instance.UpgradeItem = this;

                switch (instamce)
                {
                    case UpgradeType.Engine:
                        break;
                    case UpgradeType.DriveTrain:
                        if (_serialNumber == 2)
                        {
                            IAPManager.Instance.PurchaseProduct(scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TransmissionCodeT.IAP_Code);
                            IAPManager.Instance.UpgradeItemIAPCODE = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TransmissionCodeT.IAP_Code;
                        }
                        else if(_serialNumber == 3)
                        {
                            IAPManager.Instance.PurchaseProduct(scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TiresCodeT.IAP_Code);
                            IAPManager.Instance.UpgradeItemIAPCODE = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TiresCodeT.IAP_Code;
                        }
                        break;
                    case UpgradeType.BoltsOn:
                        break;
                    case UpgradeType.Nitrous:
                        // This only logs; the purchase below runs either way.
                        if (scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>())
                           Debug.Log("Available");
                        else
                            Debug.Log("Empty");
                        var vehicleCode = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_NitrousCodeT.IAP_Code;
                        Debug.Log("Nitrous Code: " + vehicleCode);
                        IAPManager.Instance.PurchaseProduct(vehicleCode);
                        IAPManager.Instance.UpgradeItemIAPCODE = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_NitrousCodeT.IAP_Code;
                        break;
                    default:
                        break;
                }

                
            }
        }
    }

    /// <summary>
    /// Grants one level with the same steps as the coin path, including DecreaseCoins with the
    /// current level's cost. It has no cap check of its own, so LateUpdate checks the cap before
    /// calling it.
    /// </summary>
    public void PurchaseWithIAP()
    {
        scriptSoundManager.Instance.UpgradeInstallSounds();
        scriptCoinSystem.Instance.DecreaseCoins(_costs[_currentLevel]);
        GetSetCurrentSelectItem++;
        SaveCarData();
    }

    /// <summary>
    /// There is no range check, so callers keep the value within 0.._maxLevel; every set redraws
    /// the row.
    /// </summary>
    public int GetSetCurrentSelectItem
    {
        get { return _currentLevel; }

        set
        {
            _currentLevel = value;
            Display();
        }
    }

    /// <summary>
    /// Below the maximum, shows the next level's price and payment kind; at the maximum, shows the
    /// last level's. Example: _maxLevel 3 with _currentLevel 3 shows _costs[2] and
    /// _isVirtualMoney[2].
    /// </summary>
    void Display()
    {
        if (_currentLevel < _maxLevel)
        {
            scriptGarageUpgradeItem.Instance.ShowListPanel(_upgradeName, _costs[_currentLevel],
                _isVirtualMoney[_currentLevel]._isVirtualMoney, _currentLevel, _maxLevel);
        }
        else
        {
            scriptGarageUpgradeItem.Instance.ShowListPanel(_upgradeName, _costs[_currentLevel - 1],
                _isVirtualMoney[_currentLevel - 1]._isVirtualMoney, _currentLevel, _maxLevel);
        }
    }

    /// <summary>
    /// The reverse of ShowSavedData: stores _currentLevel in the slot chosen by instamce and
    /// _serialNumber. A drive-train write to slot 2 can open the transmission panel at once.
    /// </summary>
    void SaveCarData()
    {
        switch (instamce)
        {
            case UpgradeType.Engine:
                scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetEngineInfoArray[_serialNumber] = _currentLevel;
                break;
            case UpgradeType.DriveTrain:
                scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetDriveTrainInfoArray[_serialNumber] = _currentLevel;
                ShowAdjTransmission(_serialNumber);
                break;
            case UpgradeType.BoltsOn:
                scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetBoltsOnsInfoArray[_serialNumber] = _currentLevel;
                break;
            case UpgradeType.Nitrous:
                scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetNitrousLevel = _currentLevel;
                break;
            default:
                break;
        }
    }
}
