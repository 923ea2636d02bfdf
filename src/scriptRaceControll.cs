/*
 * Runs the finish line of a race. A trigger decides win or loss from whichever tagged car arrives
 * first, credits the reward, stores progress and shows the end menu after a short delay. While the
 * race runs, FixedUpdate shows elapsed time and car speed in the HUD. Start sets _raceEnd to true,
 * and it must be set false through GetSetEndRaceBool for the timer to run; the player's arrival
 * sets it true again. Other classes read and write the shift counts and reward through the
 * properties here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scriptRaceControll : MonoSingleton<scriptRaceControll>
{
    public enum RaceType { QuickRace, CupRace }
    /// <summary>
    /// Static, so every instance shares one flag. Start resets it to true, and whichever car
    /// settles the race sets it false so later arrivals can't change the result.
    /// </summary>
    static bool _win;
    [SerializeField]
    RaceType _raceTypeInstance;
    private float _time = 0;
    float _totalReward;
    int _perfectShift, _goodShift;
    bool _raceEnd;
    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        _raceEnd = true;
        _win = true;
    }

    private void OnEnable()
    {
        if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetIsCarAutomatic)
        {
            scriptUI.Instance.GetGearUpButton.interactable = false;
            scriptUI.Instance.GetGearDownButton.interactable = false;
        }
        else
        {
            scriptUI.Instance.GetGearUpButton.interactable = true;
            scriptUI.Instance.GetGearDownButton.interactable = true;
        }

        scriptUI.Instance.GetGamePlayCarSpeed.text = "0";
        scriptUI.Instance.GetGamePlayTime.text = "0";
    }

    void FixedUpdate()
    {
        if (!_raceEnd)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so _time adds up simulated
            // seconds.
            _time += Time.deltaTime;
            // Speed is converted from metres per second to miles per hour and rounded to two
            // decimals. For example, 12.3456 m/s gives 2761.64 before rounding, 2762 after, and
            // 27.62 shown.
            scriptUI.Instance.GetGamePlayCarSpeed.text = ((Mathf.Round(scriptCarSpeedAndGear.Instance.GetSetVehicleParentInstance.velMag * 2.23694f * 100f)) / 100).ToString();
            scriptUI.Instance.GetGamePlayTime.text = ((Mathf.Round(_time * 100f)) / 100).ToString();
        }
    }

    #region Get_SetPerfectShift
    public int GetSetPerfecShift
    {
        get
        {
            return _perfectShift;
        }
        set
        {
            _perfectShift = value;
        }
    }

    public int GetSetGoodShift
    {
        get
        {
            return _goodShift;
        }

        set
        {
            _goodShift = value;
        }
    }
    #endregion
    #region Get_SetReward
    public float GetSetReward
    {
        get
        {
            return _totalReward;
        }

        set
        {
            _totalReward = value;
        }
    }
    #endregion
    #region Get_SetTime
    public float GetTime
    {
        get
        {
            return _time;
        }
        set
        {
            _time = value;
        }
    }
    #endregion

    void OnTriggerEnter(Collider other)
    {
        #region Win_Lost

        // Only the first car to arrive settles win or loss; the player's arrival, won or lost,
        // raises the completed count.
        if (other.tag == "Player" || other.tag == "Enemy")
        {
            if (other.tag == "Player")
            {
                scriptRaceMenu.Instance.ReturnRaceData.GetSetTotalRaceComplete++;
                CheckForTotalRaceCompleteAchievement(scriptRaceMenu.Instance.ReturnRaceData.GetSetTotalRaceComplete);
            }
            if (other.tag == "Player" && _win )
            {
                scriptUI.Instance.GetWinCondition.text = "You Win";
                

                switch (_raceTypeInstance)
                {
                    case RaceType.QuickRace:

                        // A quick race win pays a flat 30 on top of whatever the reward already
                        // holds.
                        _totalReward = _totalReward +30 ;

                        scriptJsonDataHandler.Instance.QuickRaceDataIncrease();
                        CheckQuickRaceRewards(scriptRaceMenu.Instance.ReturnRaceData.GetQuickRaceData);
                        break;
                    case RaceType.CupRace:

                        // Cup races take their payout from scriptEntryPayOut, save progress for
                        // the selected race and refresh the race menu for that cup.
                        _totalReward += scriptEntryPayOut.GetPayOut;
                        scriptJsonDataHandler.Instance.SaveCupRaceData(scriptEntryPayOut._selectedRaceNumber);


                        scriptRaceMenu.Instance.RaceTypeEnableMethod(scriptEntryPayOut.GetSetCupName);

                        break;
                    default:
                        Debug.Log("bhunda");
                        break;
                }


                scriptSoundManager.Instance.SetWinSound();

                _win = false;
            }
            else
            {
                // Reached by the enemy, or by the player after losing.
                if (other.tag == "Enemy" && _win)
                {
                    _win = false;
                    scriptSoundManager.Instance.SetLostSound();
                    scriptUI.Instance.GetWinCondition.text = "You Lost";
                }
            }

            if (other.tag == "Player")
            {
                // The full _totalReward is credited whether the race was won or lost, including
                // anything added earlier through GetSetReward.
                scriptCoinSystem.Instance.IncreaseCoin(_totalReward);

                scriptUI.Instance.GetSpeedoText.text = ((Mathf.Round(scriptCarSpeedAndGear.Instance.GetSetVehicleParentInstance.velMag * 2.23694f * 100f) / 100)).ToString();
                scriptUI.Instance.GetPerfectShiftText.text = _perfectShift.ToString();
                scriptUI.Instance.GetTimeText.text = ((Mathf.Round(_time * 100f)) / 100).ToString();

                //decrease gas and service property
                scriptJsonDataHandler.Instance.GasValue--;
                // Each player finish uses up one unit of gas, engine oil and gear oil, and the
                // selected car's service UI is then refreshed to show it.
                scriptJsonDataHandler.Instance.EngineOilValue--;
                scriptJsonDataHandler.Instance.GearOilValue--;

                scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().UpdateSetvicesUI();

                // Zero throttle and a full handbrake stop the player's car after the line.
                scriptCarSpeedAndGear.Instance.GetComponent<MobileInput>().SetAccel(0);
                scriptCarSpeedAndGear.Instance.GetComponent<MobileInput>().SetEbrake(1);

                scriptUI.Instance.GetTotalRewardText.text = _totalReward.ToString();
                // Pre-race items last one race, so their flags are cleared here.
                scriptPreRaceUpgrades.Instance.ResetPurchasedSprites();
                // Stops the HUD updates in FixedUpdate.
                _raceEnd = true;
                StartCoroutine(ShowMenu());
                scriptBannerRequest.Instance.ShowBanner();
            }

        }

        #endregion
    }

    /// <summary>
    /// Only exact counts unlock: the 1st, 10th, 20th and 50th finish each unlock one achievement,
    /// and any other count does nothing.
    /// </summary>
    private void CheckForTotalRaceCompleteAchievement(int value)
    {
        switch (value)
        {
            case 1:
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_FRIEND");
                break;
            case 10:
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_TEAMMATE");
                break;
            case 20:
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SQUAD_UP");
                break;
            case 50:
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_FRIENDSHIP");
                break;

        }
    }
    /// <summary>
    /// Unlocks on the 1st and 5th quick race wins, using the count read after it has been
    /// increased.
    /// </summary>
    private void CheckQuickRaceRewards(int value)
    {
        switch (value)
        {
            case 1:
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_QUICK_RACE_ONE");
                break;
            case 5:
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_QUICK_RACE_FIVE");
                break;
        }
    }
    public RaceType GetRaceTypeEnum
    {
        get
        {
            return _raceTypeInstance;
        }
        set
        {
            _raceTypeInstance = value;
        }
    }

    public bool GetSetEndRaceBool
    {
        get
        {
            return _raceEnd;
        }
        set
        {
            _raceEnd = value;
        }
    }

    #region SetGetWinLooseBool
    public bool GetSetWinBool
    {
        get
        {
            return _win;
        }
        set
        {
            _win = value;
        }
    }
    #endregion

    #region ShowMenu
    /// <summary>
    /// Waits two seconds of scaled time, then shows the end menu, hides the driving controls and
    /// plays whichever finish clip SetWinSound or SetLostSound last set.
    /// </summary>
    IEnumerator ShowMenu()
    {
        //WaitForSeconds
        yield return new WaitForSeconds(2f);

        // disable GamePlay UI

        scriptUI.Instance.GetEndRaceMenu.gameObject.SetActive(true);
        scriptUI.Instance.GetCarControlUI.gameObject.SetActive(false);
        
        scriptSoundManager.Instance.PlayWinLostSound();
        Debug.Log("Play End race sound");
    }

    #endregion

}
