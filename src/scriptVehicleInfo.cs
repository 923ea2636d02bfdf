/*
 * Keeps one car's purchase data: its coin or store price and three upgrade IAPCode records. Each
 * record is saved in PlayerPrefs as JSON under the GameObject's name plus a fixed suffix. It is
 * loaded in Awake and again from scriptUpgradeItemInfo.OnEnable, and rewritten whenever an
 * Update*IAP method changes its isBought flag. CarPurchased and PurchasedWithIAP pass the car to
 * scriptJsonDataHandler once it is bought.
 */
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

    /// <summary>
    /// Key suffixes: a car named Car1 stores its nitrous record under "Car1NitrosIAP", so renaming
    /// the GameObject starts from fresh keys.
    /// </summary>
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

    /// <summary>
    /// On first run, writes the inspector values as the saved JSON. After that it replaces the
    /// fields with the saved copies, so later inspector edits to IAP_Code or isBought are not
    /// picked up while a key exists.
    /// </summary>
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
        // Forced to AWD on every load, whatever the inspector holds.
        _driveTrain = DriveTrain.AWD;

        LoadPlayerPrefs();
    }

    public int GetTotalGear { get { return _gears; } }

    /// <summary>
    /// Persists the flag immediately, so the next LoadPlayerPrefs sees the same value. The other
    /// two Update methods do the same for their own keys.
    /// </summary>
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
        // Coin-priced cars show a bare number; store-priced cars show a dollar sign.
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
        scriptUpgradeBuySelectSelectedButton.Instance.SetCurrentSelectedCar = transform;

        scriptUpgradeBuySelectSelectedButton.Instance.BuySelectSelectedButtonShow();
    }
    
    /// <summary>
    /// The coin path deducts _cost and saves the car only when the balance covers it. The store
    /// path only starts the purchase for IAP_Code, with this car stored on IAPManager.IAP_Vehicle.
    /// </summary>
    public void CarPurchased()
    {
        if (_virtualMoney)
        {
            if (scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin >= _cost)
            {
                scriptCoinSystem.Instance.DecreaseCoins(_cost);
                scriptJsonDataHandler.Instance.SavePurchasedCarData(transform);
                scriptUpgradeBuySelectSelectedButton.Instance.BuySelectSelectedButtonShow();
            }
            else
            {
                scriptUI.Instance.GetCoinNotificationPanel.gameObject.SetActive(true);
            }
        }
        else
        {
            Debug.Log("This item is in-app purchase");
            IAPManager.Instance.IAP_Vehicle = transform;
            IAPManager.Instance.PurchaseProduct(IAP_Code);
            Debug.Log("Nitrous Code: " + IAP_NitrousCodeT.IAP_Code);
            Debug.Log("Tires Code: " + IAP_TiresCodeT.IAP_Code);
            Debug.Log("Transmission Code: " + IAP_TransmissionCodeT.IAP_Code);
        }

        // This buy flag is read from scriptVehicleData, not from this component's _buy, after the
        // purchase attempt. The colour panel shows only when that flag is set.
        if (GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetBuyBool)
        {
            scriptUI.Instance.GetVehicleColourPanel.gameObject.SetActive(true);
        }
        else
        {
            scriptUI.Instance.GetVehicleColourPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets this component's own _buy, which is separate from the flag in scriptVehicleData.
    /// </summary>
    public void PurchasedWithIAP()
    {
        _buy = true;
        scriptJsonDataHandler.Instance.SavePurchasedCarData(transform);
    }

    public void CarSelectedForRace()
    {
        scriptJsonDataHandler.Instance.SwitchSelectedCar(transform);
        scriptUI.Instance.GetCarDisplayName.text = name;
        scriptUpgradeBuySelectSelectedButton.Instance.BuySelectSelectedButtonShow();
    }
}


/// <summary>
/// Shape of each saved JSON record: the product code and whether it has been bought.
/// </summary>
[System.Serializable]
public class IAPCode
{
    public string IAP_Code;
    public bool isBought;
}
