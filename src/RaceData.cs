/*
 * Serializable container of race progress counters: a quick-race count, one count per cup (A, B,
 * C, Pro) and a total-completed count, each behind a plain get/set property. scriptJsonDataHandler
 * increments these counters and stores the whole object as JSON under the "RaceData" PlayerPrefs
 * key.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RaceData
{
	[SerializeField] private int _quickRace;
	[SerializeField] private int _cupRace_A;
	[SerializeField] private int _cupRace_B;
	[SerializeField] private int _cupRace_C;
	[SerializeField] private int _cupRace_Pro;
    [SerializeField] private int _totalRaceComplete;

    public int GetQuickRaceData
	{
		get{ return _quickRace; }
		set{ _quickRace = value;}
	}
	public int GetCup_A_Data
	{
		get{ return _cupRace_A; }
		set{ _cupRace_A = value;}
	}
	public int GetCup_B_Data
	{
		get{ return _cupRace_B; }
		set{ _cupRace_B = value;}
	}
	public int GetCup_C_Data
	{
		get{ return _cupRace_C; }
		set{ _cupRace_C = value;}
	}
	public int GetCup_Pro_Data
	{
		get{ return _cupRace_Pro; }
		set{ _cupRace_Pro = value;}
	}
    public int GetSetTotalRaceComplete
    {
        get { return _totalRaceComplete; }
        set { _totalRaceComplete = value; }
    }
}
