using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class scriptVehicleInfo : MonoBehaviour
{
    public string IAP_Code;
    public IAPCode IAP_NitrousCodeT;
    public IAPCode IAP_TransmissionCodeT;
    public IAPCode IAP_TiresCodeT;
    public string _leaderBoardCode;

    string Nitro_SavePoint = "NitrosIAP";
    string Trans_SavePoint = "TransIAP";
    string Tire_SavePoint = "TiresIAP";

    [SerializeField]
    private int _vehicleNumber;
    [SerializeField]
    private float _cost;
    [SerializeField]
    private int _hp;
    [SerializeField]
    private int _currentWeight;
    [SerializeField]
    private int _gears;
    [SerializeField]
    private int _revLimiter;
    [SerializeField]
    private bool _buy;
    [SerializeField]
    private bool _select;
    [SerializeField]
    private bool _virtualMoney;
    enum DriveTrain
    {
        AWD, FWD, RWD
    }
    [SerializeField]
    DriveTrain _driveTrain;
    [SerializeField]
    private bool _isAutoamtic;

    public void LoadPlayerPrefs()
    {
        if(!PlayerPrefs.HasKey(transform.name+Nitro_SavePoint))
        {
            PlayerPrefs.SetString(transform.name + Nitro_SavePoint, JsonConvert.SerializeObject(IAP_NitrousCodeT));
        }
        else
        {
            IAP_NitrousCodeT = JsonConvert.DeserializeObject<IAPCode>(PlayerPrefs.GetString(transform.name + Nitro_SavePoint));
        }

        if (!PlayerPrefs.HasKey(transform.name + Trans_SavePoint))
        {
            PlayerPrefs.SetString(transform.name + Trans_SavePoint, JsonConvert.SerializeObject(IAP_TransmissionCodeT));
        }
        else
        {
            IAP_TransmissionCodeT = JsonConvert.DeserializeObject<IAPCode>(PlayerPrefs.GetString(transform.name + Trans_SavePoint));
        }

        if (!PlayerPrefs.HasKey(transform.name + Tire_SavePoint))
        {
            PlayerPrefs.SetString(transform.name + Tire_SavePoint, JsonConvert.SerializeObject(IAP_TiresCodeT));
        }
        else
        {
            IAP_TiresCodeT = JsonConvert.DeserializeObject<IAPCode>(PlayerPrefs.GetString(transform.name + Tire_SavePoint));
        }
    }

    void Awake()
    {
        _driveTrain = DriveTrain.AWD;

        LoadPlayerPrefs();
    }

    public int GetTotalGear { get { return _gears; } }

    public void UpdateNitroIAP(bool isBought)
    {
        IAP_NitrousCodeT.isBought = isBought;
        PlayerPrefs.SetString(transform.name + Nitro_SavePoint, JsonConvert.SerializeObject(IAP_NitrousCodeT));
    }
    public void UpdateTransIAP(bool isBought)
    {
        IAP_TransmissionCodeT.isBought = isBought;
        PlayerPrefs.SetString(transform.name + Trans_SavePoint, JsonConvert.SerializeObject(IAP_TransmissionCodeT));
    }
    public void UpdateTireIAP(bool isBought)
    {
        IAP_TiresCodeT.isBought = isBought;
        PlayerPrefs.SetString(transform.name + Tire_SavePoint, JsonConvert.SerializeObject(IAP_TiresCodeT));
    }

    public void DislplayVehicleInfo(Text cost, Text hp, Text carName)
    {
        if (_virtualMoney)
        {
            cost.text = "Cost: " + _cost;
        }
        else
        {
            cost.text = "Cost: $ " + _cost;
        }
        hp.text = "HP: " + _hp;
        carName.text = name;
        MonoSingleton<scriptUpgradeBuySelectSelectedButton>.Instance.SetCurrentSelectedCar = transform;

        MonoSingleton<scriptUpgradeBuySelectSelectedButton>.Instance.BuySelectSelectedButtonShow();
    }
    
    public void CarPurchased()
    {
        if (_virtualMoney)
        {
            if (MonoSingleton<scriptCoinSystem>.Instance.GetSetCoinDataReference.SetGetCurrentCoin >= _cost)
            {
                MonoSingleton<scriptCoinSystem>.Instance.DecreaseCoins(_cost);
                MonoSingleton<scriptJsonDataHandler>.Instance.SavePurchasedCarData(transform);
                MonoSingleton<scriptUpgradeBuySelectSelectedButton>.Instance.BuySelectSelectedButtonShow();
            }
            else
            {
                MonoSingleton<scriptUI>.Instance.GetCoinNotificationPanel.gameObject.SetActive(true);
            }
        }
        else
        {
            Debug.Log("This item is in-app purchase");
            MonoSingleton<IAPManager>.Instance.IAP_Vehicle = transform;
            MonoSingleton<IAPManager>.Instance.PurchaseProduct(IAP_Code);
            Debug.Log("Nitrous Code: " + IAP_NitrousCodeT.IAP_Code);
            Debug.Log("Tires Code: " + IAP_TiresCodeT.IAP_Code);
            Debug.Log("Transmission Code: " + IAP_TransmissionCodeT.IAP_Code);
        }

        if (GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetBuyBool)
        {
            MonoSingleton<scriptUI>.Instance.GetVehicleColourPanel.gameObject.SetActive(true);
        }
        else
        {
            MonoSingleton<scriptUI>.Instance.GetVehicleColourPanel.gameObject.SetActive(false);
        }
    }

    public void PurchasedWithIAP()
    {
        _buy = true;
        MonoSingleton<scriptJsonDataHandler>.Instance.SavePurchasedCarData(transform);
    }

    public void CarSelectedForRace()
    {
        MonoSingleton<scriptJsonDataHandler>.Instance.SwitchSelectedCar(transform);
        MonoSingleton<scriptUI>.Instance.GetCarDisplayName.text = name;
        MonoSingleton<scriptUpgradeBuySelectSelectedButton>.Instance.BuySelectSelectedButtonShow();
    }
}


[System.Serializable]
public class IAPCode
{
    public string IAP_Code;
    public bool isBought;
}
