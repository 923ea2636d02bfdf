/*
 * Holds the player's coin balance in a serializable CoinData object and changes it through one
 * spend method and one earn method. Each of these plays the cash register sound, saves coins
 * through the JSON data handler and refreshes the coin text. A separate index steps through coin
 * offers 0 to 6. Offer 0 is free and is served by an interstitial ad request, while offers 1 to 6
 * start store product purchases and read their cost and coin amount from parallel arrays.
 */
using UnityEngine;
using System;

[Serializable]
public class CoinData
{
    [SerializeField]private float _currentCoinValue;

    public float SetGetCurrentCoin
    {
        set { _currentCoinValue = value;}
        get { return _currentCoinValue;}
    }
}

public class scriptCoinSystem : MonoSingleton<scriptCoinSystem>
{
    /// <summary>
    /// Both arrays are read by the offer index, and entries 1 to 6 are displayed, so each needs at
    /// least seven elements.
    /// </summary>
    [SerializeField]private float[] _coinsIAPCost;
    [SerializeField]private float[] _coinsIncome;
    [SerializeField]private int _serialNumber;
    [SerializeField]private CoinData _coinData;

    private void Awake()
    {
        Instance = this;
        // Awake replaces any balance set in the inspector with a new CoinData, so the balance
        // reads zero until it is written through GetSetCoinDataReference.
        _coinData = new CoinData();
    }

    private void Start()
    {
        IAPCoinInfo();
    }

    public void DecreaseCoins(float value)
    {
        _coinData.SetGetCurrentCoin -= value;
        scriptSoundManager.Instance.PlayCashRegisterSound();
        scriptJsonDataHandler.Instance.SaveCoinsData();
        UIUpdate();
    }

    public void IncreaseCoin(float value)
    {
        _coinData.SetGetCurrentCoin += value;
        UIUpdate();
        scriptSoundManager.Instance.PlayCashRegisterSound();
        scriptJsonDataHandler.Instance.SaveCoinsData();
    }
    public void UIUpdate()
    {
        scriptUI.Instance.GetCoinText.text = _coinData.SetGetCurrentCoin.ToString();
    }

    public void CoinNextPrevious(int value)
    {
        scriptSoundManager.Instance.TapButton();
        // The index is then clamped to 0 to 6. For example, 6 plus 1 gives 7, which is set back to
        // 6, and 0 minus 1 gives -1, which is set to 0.
        _serialNumber += value;

        if(_serialNumber < 0 && _serialNumber < 6)
        {
            _serialNumber = 0;
        }
        if(_serialNumber > 6)
        {
            _serialNumber = 6;
        }
        IAPCoinInfo();
    }

    public void CoinIAPBuy()
    {
        scriptSoundManager.Instance.TapButton();
        switch(_serialNumber)
        {
            case 0: scriptBannerRequest.Instance.RequestInterstitialForCoins();
                break;
            case 1: IAPManager.Instance.PurchaseProduct("com.telnotra.streettuner.250points");
                break;
            case 2: IAPManager.Instance.PurchaseProduct("com.telnotra.streettuner.520points");
                break;
            case 3: IAPManager.Instance.PurchaseProduct("com.telnotra.streettuner.775points");
                break;
            case 4: IAPManager.Instance.PurchaseProduct("com.telnotra.streettuner.1400points");
                break;
            case 5: IAPManager.Instance.PurchaseProduct("com.telnotra.streettuner.3000points");
                break;
            case 6: IAPManager.Instance.PurchaseProduct("com.telnotra.streettuner.6500points");
                break;
        }
    }

    public void IAPCoinInfo()
    {
        if(_serialNumber > 0)
        {
            scriptUI.Instance.GetIAPCoinCostText.text = "Cost: " + _coinsIAPCost[_serialNumber] + " $";
            scriptUI.Instance.GetIAPCoinText.text = _coinsIncome[_serialNumber] + " Coins";
        }
        else
        {
            scriptUI.Instance.GetIAPCoinCostText.text = "Cost: Free";
            scriptUI.Instance.GetIAPCoinText.text = "30 Coins";
        }
    }


    public CoinData GetSetCoinDataReference
    {
        get { return _coinData;}
    }
}
