/*
 * Drives the cup and race selection menu. Each cup button records that cup's two entry fees and
 * six payouts in shared arrays, then calls RaceTypeEnableMethod. That method reads the cup's
 * progress rank from RaceData and sets each of the six race buttons to unlocked or locked, with
 * trophy images on cleared races. A rank of 6 also unlocks the next cup button and reports an
 * achievement. Other scripts read the fee and payout arrays through getters, so their values come
 * from whichever cup menu was opened last.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptRaceMenu : MonoSingleton<scriptRaceMenu>
{
    /// <summary>
    /// Replaced with a fresh RaceData in Awake, so any value assigned in the inspector is discarded
    /// at runtime.
    /// </summary>
    [SerializeField] RaceData _rd;


    [SerializeField]
    Image _raceListGameObj;
    [SerializeField]
    Image _startRaceMenuGameObj;


    /// <summary>
    /// Holds two entry fees and six payouts for the current cup. Every Show*CupMenu call overwrites
    /// all eight slots.
    /// </summary>
    int[] _cup_entry_list = new int[2];
    int[] _cup_payout_list = new int[6];



    public RaceData ReturnRaceData
    {
        get { return _rd; }
        set { _rd = value; }
    }

    /// <summary>
    /// Sets the singleton instance in Awake so other scripts can reach it before any Start runs.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        _rd = new RaceData();
    }
    // Use this for initialization
    void Start()
    {

    }


    #region Onclick Buttons
    /// <summary>
    /// show race type C which is the easiest
    /// </summary>
    public void ShowCCupMenu()
    {

        // Sets the header text first, then unlocks buttons from saved progress, then fills the C
        // Cup fee and payout tables.
        scriptSoundManager.Instance.TapButton();
        _raceListGameObj.GetComponentInChildren<Text>().text = "C Cup";
        RaceTypeEnableMethod("C Cup");
        _cup_entry_list[0] = 25;
        _cup_entry_list[1] = 30;

        _cup_payout_list[0] = 75;
        _cup_payout_list[1] = 75;
        _cup_payout_list[2] = 100;
        _cup_payout_list[3] = 125;
        _cup_payout_list[4] = 125;
        _cup_payout_list[5] = 150;
    }

    /// <summary>
    /// show race type B cup
    /// </summary>
    public void ShowBCupMenu()
    {
        scriptSoundManager.Instance.TapButton();
        _raceListGameObj.GetComponentInChildren<Text>().text = "B Cup";
        RaceTypeEnableMethod("B Cup");
        _cup_entry_list[0] = 50;
        _cup_entry_list[1] = 55;

        _cup_payout_list[0] = 120;
        _cup_payout_list[1] = 120;
        _cup_payout_list[2] = 130;
        _cup_payout_list[3] = 150;
        _cup_payout_list[4] = 175;
        _cup_payout_list[5] = 180;
    }
    /// <summary>
    /// show race type A cup
    /// </summary>
    public void ShowACupMenu()
    {
        scriptSoundManager.Instance.TapButton();
        _raceListGameObj.GetComponentInChildren<Text>().text = "A Cup";
        RaceTypeEnableMethod("A Cup");
        _cup_entry_list[0] = 75;
        _cup_entry_list[1] = 80;

        _cup_payout_list[0] = 170;
        _cup_payout_list[1] = 175;
        _cup_payout_list[2] = 200;
        _cup_payout_list[3] = 210;
        _cup_payout_list[4] = 215;
        _cup_payout_list[5] = 235;
    }


    /// <summary>
    /// display pro cup text
    /// </summary>
    public void ShowProCupMenu()
    {
        scriptSoundManager.Instance.TapButton();
        RaceTypeEnableMethod("Pro Cup");
        _raceListGameObj.GetComponentInChildren<Text>().text = "Pro Cup";

        _cup_entry_list[0] = 150;
        _cup_entry_list[1] = 155;


        _cup_payout_list[0] = 300;
        _cup_payout_list[1] = 325;
        _cup_payout_list[2] = 350;
        _cup_payout_list[3] = 355;
        _cup_payout_list[4] = 375;
        _cup_payout_list[5] = 380;
    }


    #endregion

    #region RANK ENABLED BUTTONS
    /// <summary>
    /// enable previovious race only
    /// which means 1-1 is done before 1-2
    /// </summary>
    /// <param name="cupName"></param>
    public void RaceTypeEnableMethod(string cupName)
    {

        // Stored before the switch because OtherDecision reads the cup name back from
        // scriptEntryPayOut rather than taking a parameter.
        scriptEntryPayOut.GetSetCupName = cupName;
        // A name that matches no case leaves the rank at 0, so only the first race is unlocked.
        int _rank = 0;
        switch (cupName)
        {
            case "A Cup":
                _rank = _rd.GetCup_A_Data;
                break;
            case "B Cup":
                _rank = _rd.GetCup_B_Data;
                break;
            case "C Cup":
                _rank = _rd.GetCup_C_Data;
                break;
            case "Pro Cup":
                _rank = _rd.GetCup_Pro_Data;
                break;
            default:
                break;
        }




        // if all races is clear then unlock next cup
        if (_rank == 6)
        {
            // Runs before the button loop, so with rank 6 the next cup is unlocked and all six
            // races still end up enabled with trophies showing.
            OtherDecision();
        }


        // Rank 0 opens the first race and hides its trophy, then DisableRaceButton locks races
        // 2-6.
        if (_rank == 0)
        {
            // Assumes GetRaceButtons and GetRaceTraphyImage each hold at least six entries,
            // indexed by race order.
            scriptUI.Instance.GetRaceButtons[_rank].interactable = true;
            scriptUI.Instance.GetRaceButtons[_rank].GetComponent<Image>().sprite = scriptUI.Instance.GetRaceButtonsEnableSprite;
            scriptUI.Instance.GetRaceTraphyImage[_rank].GetComponent<Image>().enabled = false;
            DisableRaceButton(cupName);
        }
        else // if not well enable the race buttons 
        {
            for (int i = 0; i < 6; i++) // 6 race
            {
                // The race at index _rank is the next race to play, so it is enabled but gets no
                // trophy. For example, with rank 2, races 0 to 2 are playable, trophies show on 0
                // and 1, and races 3 to 5 are locked. With rank 6, i never equals _rank, so all
                // six trophies show.
                if (i <= _rank)
                {
                    scriptUI.Instance.GetRaceButtons[i].interactable = true;
                    scriptUI.Instance.GetRaceButtons[i].GetComponent<Image>().sprite = scriptUI.Instance.GetRaceButtonsEnableSprite;

                    scriptUI.Instance.GetRaceTraphyImage[i].GetComponent<Image>().enabled = i != _rank;
                }
                else
                {
                    scriptUI.Instance.GetRaceButtons[i].interactable = false;
                    scriptUI.Instance.GetRaceButtons[i].GetComponent<Image>().sprite = scriptUI.Instance.GetRaceButtonsDisableSprite;
                    scriptUI.Instance.GetRaceTraphyImage[i].GetComponent<Image>().enabled = false;
                }
            }

        }
    }




    void OtherDecision()
    {
        // Picks the cup to unlock by the name saved in RaceTypeEnableMethod. Pro Cup has no
        // further cup, so it only reports its achievement.
        switch (scriptEntryPayOut.GetSetCupName)
        {
            case "C Cup":
                scriptUI.Instance.GetB_CupRaceButton.GetComponent<Image>().sprite = scriptUI.Instance.GetMenuButtonsEnableSprite;
                scriptUI.Instance.GetB_CupRaceButton.interactable = true;
                Debug.Log("YOUR_LOGGED_ACHIEVEMENT_ID_1");
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_1");
                break;
            case "B Cup":
                scriptUI.Instance.GetA_CupRaceButton.GetComponent<Image>().sprite = scriptUI.Instance.GetMenuButtonsEnableSprite;
                scriptUI.Instance.GetA_CupRaceButton.interactable = true;
                Debug.Log("YOUR_LOGGED_ACHIEVEMENT_ID_2");
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_2");
                break;
            case "A Cup":
                scriptUI.Instance.GetPro_CupRaceButton.GetComponent<Image>().sprite = scriptUI.Instance.GetMenuButtonsEnableSprite;
                scriptUI.Instance.GetPro_CupRaceButton.interactable = true;
                Debug.Log("YOUR_LOGGED_ACHIEVEMENT_ID_3");
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_3");
                break;
            case "Pro Cup":
                Debug.Log("YOUR_LOGGED_ACHIEVEMENT_ID_4");
                LeaderBoardsManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_4");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// enable previous quest only
    /// which means that 1-1 is done before 1-2
    /// </summary>
    void DisableRaceButton(string cupName)
    {

        // Starts at 1 because the caller has already enabled race 0. This locks races 1 to 5 and
        // hides their trophies.
        for (int i = 1; i < 6; i++) // 6 race
        {
                scriptUI.Instance.GetRaceButtons[i].interactable = false;
                scriptUI.Instance.GetRaceButtons[i].GetComponent<Image>().sprite = scriptUI.Instance.GetRaceButtonsDisableSprite;
                scriptUI.Instance.GetRaceTraphyImage[i].GetComponent<Image>().enabled = false;
        }
    }


    #endregion


    #region Missions UI

    /// <summary>
    /// show or hide the race list
    /// </summary>
    /// <param name="value"></param>
    public void ShowRaceList(bool value)
    {
        _raceListGameObj.gameObject.SetActive(value);
    }
    #endregion

    #region RACE START UI



    /// <summary>
    /// Shows the start-race panel and hides the race list, or the reverse when value is false. The
    /// two panels are never both visible after this call.
    /// </summary>
    public void ShowStartRace(bool value)
    {
        _startRaceMenuGameObj.gameObject.SetActive(value);
        _raceListGameObj.gameObject.SetActive(!value);
    }

    /// <summary>
    /// Has the same effect as ShowStartRace. Passing false returns from the start panel to the race
    /// list.
    /// </summary>
    public void RaceBackButton(bool value)
    {
        _startRaceMenuGameObj.gameObject.SetActive(value);
        _raceListGameObj.gameObject.SetActive(!value);
    }
    #endregion


    #region GETTERS FOR OTHER SCRIPTS


    /// <summary>
    /// Returns the live array, not a copy, so callers see later overwrites from the cup menu
    /// methods.
    /// </summary>
    public int[] GetRaceEntry
    {
        get { return _cup_entry_list; }
    }

    /// <summary>
    /// Indexed 0 to 5, one payout per race in the selected cup.
    /// </summary>
    public int[] GetRacePayOut
    {
        get { return _cup_payout_list; }
    }

    public Image GetCupRaceMenuGameObj
    {
        get { return _startRaceMenuGameObj; }
    }


    #endregion

}
