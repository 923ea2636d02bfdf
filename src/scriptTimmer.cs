/*
 * Counts play time while a car is selected, and every seventh minute opens the video ad panel and
 * sets the 50-coin ad flag. SixHoursCalculation keeps a deadline six hours ahead as a string in
 * scriptJsonDataHandler. The first call only stores it. A later call past the deadline moves it
 * six hours on, opens the ad panel and grants 10 coins.
 */
using UnityEngine;
using System;

public class scriptTimmer : MonoSingleton<scriptTimmer> {

    TimeSpan span;
    [SerializeField]
    private float _timeInSeconds;
    [SerializeField]
    private float _timeInMinutes;
    [SerializeField]
    bool _showAdfor_50_coins;


    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {
        if (scriptJsonDataHandler.Instance.GetSetSelctedCar != null)
        {
            _timeInSeconds += Time.deltaTime;
            // The count resets once it passes 59 and drops the leftover fraction, so each counted
            // minute lasts a little over 59 seconds.
            if(_timeInSeconds > 59)
            {
                _timeInSeconds = 0f;
                _timeInMinutes ++;
                if(_timeInMinutes == 7)
                {
                    _timeInMinutes = 0;
                    scriptUI.Instance.Get_7_min_VideoAdNotificationPanel.gameObject.SetActive(true);
                    _showAdfor_50_coins = true;
                }
            }
        }
	}

    public void SixHoursCalculation()
    {
        if (scriptJsonDataHandler.Instance.GetSetTime_6_Hours == string.Empty || scriptJsonDataHandler.Instance.GetSetTime_6_Hours == null)
        {
            span = new TimeSpan(0, 6, 0, 0, 0);           

            DateTime dt = DateTime.Now.Add(span);

            // Stored with DateTime.ToString and read back with Convert.ToDateTime, both using the
            // current culture.
            scriptJsonDataHandler.Instance.GetSetTime_6_Hours = dt.ToString();
            
        }
        else
        {
            if (DateTime.Compare(DateTime.Now, Convert.ToDateTime(scriptJsonDataHandler.Instance.GetSetTime_6_Hours)) > 0)
            {

                span = new TimeSpan(0, 6, 0, 0, 0);

                DateTime dt = DateTime.Now.Add(span);

                scriptJsonDataHandler.Instance.GetSetTime_6_Hours = dt.ToString();
                scriptUI.Instance.Get_6_hours_VideoAdNotificationPanel.gameObject.SetActive(true);
                scriptCoinSystem.Instance.IncreaseCoin(10);
            }

        }
    }

    public bool GetShowAdFor_50_Coins
    {
        get
        {
            return _showAdfor_50_coins;
        }
        set
        {
            _showAdfor_50_coins = value;
        }
    }
}
