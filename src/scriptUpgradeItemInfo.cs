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

    private bool isChecked;

    [SerializeField]
    private string _upgradeName;
    [SerializeField]
    private int _currentLevel;
    [SerializeField]
    private int _maxLevel;
    [SerializeField]
    private int _serialNumber;
    [SerializeField]
    private float[] _costs;
    [SerializeField]
    private isIAPUpgrade[] _isVirtualMoney;
    [SerializeField] private UpgradeType instamce;
    // Use this for initialization
    private void Start()
    {
        ShowSavedData();
    }

    public void ShowAdjTransmission(int value)
    {

        if(value == 2)
            if (MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetDriveTrainInfoArray[2] > 0)
            {
                MonoSingleton<scriptUI>.Instance.GetUpgradeListPanel.gameObject.SetActive(false);
                MonoSingleton<scriptUI>.Instance.GetAdjTransmissionPanel.gameObject.SetActive(true);
                MonoSingleton<scriptAdjTransmission>.Instance.SetGearRatioPanel();
            }
    }

    private void ShowSavedData()
    {
        switch (instamce)
        {
            case UpgradeType.Engine:
                GetSetCurrentSelectItem = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetEngineInfoArray[_serialNumber];
                break;
            case UpgradeType.DriveTrain:
                GetSetCurrentSelectItem = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetDriveTrainInfoArray[_serialNumber];
                ShowAdjTransmission(_serialNumber);
                break;
            case UpgradeType.BoltsOn:
                GetSetCurrentSelectItem = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetBoltsOnsInfoArray[_serialNumber];
                break;
            case UpgradeType.Nitrous:
                GetSetCurrentSelectItem = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetNitrousLevel;
                break;
            default:
                break;
        }
    }

    public void ShowEngineItem()
    {
        MonoSingleton<scriptSoundManager>.Instance.TapButton();
        ShowSavedData();
        MonoSingleton<scriptGarageUpgradeItem>.Instance.ShowEngine(_serialNumber);
    }

    public void ShowDriveTrainItem()
    {
        MonoSingleton<scriptSoundManager>.Instance.TapButton();
        ShowSavedData();
        MonoSingleton<scriptGarageUpgradeItem>.Instance.ShowDriveTrain(_serialNumber);
        if(_serialNumber != 2)
            MonoSingleton<scriptUI>.Instance.GetAdjTransmissionPanel.gameObject.SetActive(false);
    }

    public void ShowBoltsOnsItem()
    {
        MonoSingleton<scriptSoundManager>.Instance.TapButton();
        ShowSavedData();
        MonoSingleton<scriptGarageUpgradeItem>.Instance.ShowBoltsOns(_serialNumber);
    }

    public void ShowNitrous()
    {
        MonoSingleton<scriptSoundManager>.Instance.TapButton();
        if (MonoSingleton<scriptNotification>.Instance.IsCarSelectedNotice())
            return;
        ShowSavedData();
        MonoSingleton<scriptGarageMenu>.Instance.VehicleSelectionPanel(false);
        MonoSingleton<scriptGarageUpgradeItem>.Instance.Nitrous();
    }

    void OnEnable()
    {
        MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().LoadPlayerPrefs();
    }

    void OnDisable()
    {
        isChecked = false;
    }

    private void LateUpdate()
    {
        if (!isChecked)
        {
            if(_currentLevel < _maxLevel && !_isVirtualMoney[_currentLevel]._isVirtualMoney)
            {
                
                switch (instamce)
                {
                    case UpgradeType.Engine:
                        break;
                    case UpgradeType.DriveTrain:
                        if(_serialNumber == 2)
                        {
                            if(MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TransmissionCodeT.isBought)
                            {
                                PurchaseWithIAP();
                            }
                        }
                        else if (_serialNumber == 3)
                        {
                            if (MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TiresCodeT.isBought)
                            {
                                PurchaseWithIAP();
                            }
                        }
                        break;
                    case UpgradeType.BoltsOn:
                        break;
                    case UpgradeType.Nitrous:
                        if (MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_NitrousCodeT.isBought)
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

    public void IncreaseLevel()
    {
        if (_currentLevel < _maxLevel)
        {
            if (_isVirtualMoney[_currentLevel]._isVirtualMoney)
            {
                if (MonoSingleton<scriptCoinSystem>.Instance.GetSetCoinDataReference.SetGetCurrentCoin >= _costs[_currentLevel])
                {
                    MonoSingleton<scriptSoundManager>.Instance.UpgradeInstallSounds();

                    MonoSingleton<scriptCoinSystem>.Instance.DecreaseCoins(_costs[_currentLevel]);
                    GetSetCurrentSelectItem++;
                    SaveCarData();
                }
                else
                {
                    MonoSingleton<scriptUI>.Instance.GetCoinNotificationPanel.gameObject.SetActive(true);
                }
            }
            else
            {
                Debug.Log("this prodect is inapp purchase");
                MonoSingleton<IAPManager>.Instance.UpgradeItem = this;

                switch (instamce)
                {
                    case UpgradeType.Engine:
                        break;
                    case UpgradeType.DriveTrain:
                        if (_serialNumber == 2)
                        {
                            MonoSingleton<IAPManager>.Instance.PurchaseProduct(MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TransmissionCodeT.IAP_Code);
                            MonoSingleton<IAPManager>.Instance.UpgradeItemIAPCODE = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TransmissionCodeT.IAP_Code;
                        }
                        else if(_serialNumber == 3)
                        {
                            MonoSingleton<IAPManager>.Instance.PurchaseProduct(MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TiresCodeT.IAP_Code);
                            MonoSingleton<IAPManager>.Instance.UpgradeItemIAPCODE = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_TiresCodeT.IAP_Code;
                        }
                        break;
                    case UpgradeType.BoltsOn:
                        break;
                    case UpgradeType.Nitrous:
                        if (MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>())
                           Debug.Log("Available");
                        else
                            Debug.Log("Empty");
                        var vehicleCode = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_NitrousCodeT.IAP_Code;
                        Debug.Log("Nitrous Code: " + vehicleCode);
                        MonoSingleton<IAPManager>.Instance.PurchaseProduct(vehicleCode);
                        MonoSingleton<IAPManager>.Instance.UpgradeItemIAPCODE = MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>().IAP_NitrousCodeT.IAP_Code;
                        break;
                    default:
                        break;
                }

                
            }
        }
    }

    public void PurchaseWithIAP()
    {
        MonoSingleton<scriptSoundManager>.Instance.UpgradeInstallSounds();
        MonoSingleton<scriptCoinSystem>.Instance.DecreaseCoins(_costs[_currentLevel]);
        GetSetCurrentSelectItem++;
        SaveCarData();
    }

    public int GetSetCurrentSelectItem
    {
        get { return _currentLevel; }

        set
        {
            _currentLevel = value;
            Display();
        }
    }

    void Display()
    {
        if (_currentLevel < _maxLevel)
        {
            MonoSingleton<scriptGarageUpgradeItem>.Instance.ShowListPanel(_upgradeName, _costs[_currentLevel],
                _isVirtualMoney[_currentLevel]._isVirtualMoney, _currentLevel, _maxLevel);
        }
        else
        {
            MonoSingleton<scriptGarageUpgradeItem>.Instance.ShowListPanel(_upgradeName, _costs[_currentLevel - 1],
                _isVirtualMoney[_currentLevel - 1]._isVirtualMoney, _currentLevel, _maxLevel);
        }
    }

    void SaveCarData()
    {
        switch (instamce)
        {
            case UpgradeType.Engine:
                MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetEngineInfoArray[_serialNumber] = _currentLevel;
                break;
            case UpgradeType.DriveTrain:
                MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetDriveTrainInfoArray[_serialNumber] = _currentLevel;
                ShowAdjTransmission(_serialNumber);
                break;
            case UpgradeType.BoltsOn:
                MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetBoltsOnsInfoArray[_serialNumber] = _currentLevel;
                break;
            case UpgradeType.Nitrous:
                MonoSingleton<scriptJsonDataHandler>.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetNitrousLevel = _currentLevel;
                break;
            default:
                break;
        }
    }
}
