/*
 * Records the entry fee and payout for the race slot this component stands for when its button is
 * chosen. It writes both values into the first two Text children of the cup race menu and into
 * static fields shared by every instance. Slots 0 and 1 use the first entry fee and later slots
 * use the second, while the payout is looked up by slot index.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptEntryPayOut : MonoSingleton<scriptEntryPayOut> 
{
    [SerializeField]private int _serialNumber;
    public static int _selectedRaceNumber;
    [SerializeField]private static string _cupName;
    [SerializeField]private static int _entry;
    [SerializeField]private static int _payOut;

    private void Awake()
    {
        Instance = this;
    }

    public void SetEntryArawdValue()
    {
        scriptSoundManager.Instance.TapButton();
        Text[] raceTexts = scriptRaceMenu.Instance.GetCupRaceMenuGameObj.GetComponentsInChildren<Text>();
        int[] raceEntry = scriptRaceMenu.Instance.GetRaceEntry;
        int[] racePayOut = scriptRaceMenu.Instance.GetRacePayOut;

        if (_serialNumber < 2)
        {
            raceTexts[0].text = "Entry: " + raceEntry[0];
            _entry = raceEntry[0];
        }
        else
        {
            raceTexts[0].text = "Entry: " + raceEntry[1];
            _entry = raceEntry[1];
        }
        raceTexts[1].text = "PayOut: " + racePayOut[_serialNumber];
        _payOut = racePayOut[_serialNumber];

        _selectedRaceNumber = _serialNumber;
    }

    public static int GetPayOut
    {
        get {return _payOut;}
    }
    public static int GetEntry
    {
        get {return _entry;}
    }
    public int GetSerialNumber
    {
        get {return _serialNumber;}
    }

    public static string GetSetCupName
    {
        set {_cupName = value;}
        get {return _cupName;}
    }

    public void RaceButton()
    {
        // Because _entry is static, this charges the fee of whichever slot last ran
        // SetEntryArawdValue.
        scriptCoinSystem.Instance.DecreaseCoins(_entry);
    }
}
