/*
 * Main menu navigation. Each Show method plays the tap sound and may stop on a notification check.
 * It then hides the main, race, garage and services panels through SettingBeftoreSweitch before
 * activating its target panel. The race menu needs a selected car with gas, and the services menu
 * and leaderboard need a selected car.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptMainMenu : MonoBehaviour 
{
	[SerializeField] private Image _mainMenuGameObj;
	[SerializeField] private Image _raceMenuGameObj;
	[SerializeField] private Image _garrageMenuGameObj;
	[SerializeField] private Image _garageMenuGameObj;
	[SerializeField] private Image _servicesMenuGameObj;
	[SerializeField] private Image _optionMenuGameObject;
	[SerializeField] private Image _backButton;

    private void ShowMainMenu(bool value)
    {
		_mainMenuGameObj.gameObject.SetActive(value);
    }

	public void ShowRaceMenu(bool value)
	{
		scriptSoundManager.Instance.TapButton();
		if(scriptNotification.Instance.IsCarRefill())
			return;
		// Passing true hides the main menu; the race, garage and services panels are hidden either
		// way.
		SettingBeftoreSweitch(true);
		_raceMenuGameObj.gameObject.SetActive(value);
	}

	public void ShowGarageMenu(bool value)
	{
		scriptSoundManager.Instance.TapButton();
		SettingBeftoreSweitch(true);
		_garageMenuGameObj.gameObject.SetActive(value);
	}

	public void ShowServicesMenu(bool value)
	{
		scriptSoundManager.Instance.TapButton();
		if(scriptNotification.Instance.IsCarSelectedNotice())
			return;
		SettingBeftoreSweitch(true);
		_servicesMenuGameObj.gameObject.SetActive(value);
	}

	public void ShowLeaderBoard()
	{
		scriptSoundManager.Instance.TapButton();
		if(scriptNotification.Instance.IsCarSelectedNotice())
			return;
		// The leaderboard code is read from the selected car's scriptVehicleInfo, so the board
		// shown depends on which car is selected.
		string leaderBoardCode = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>()._leaderBoardCode;
		LeaderBoardsManager.Instance.ShowLeaderBoard (leaderBoardCode);
	}

	public void ShowOptionMenu()
	{
		scriptSoundManager.Instance.TapButton();
		_optionMenuGameObject.gameObject.SetActive(true);
	}

	public void PlayTapSound()
	{
		scriptSoundManager.Instance.TapButton();
	}

    public void SettingBeftoreSweitch(bool value)
    {
        ShowMainMenu(!value);
        _raceMenuGameObj.gameObject.SetActive(false);
        _garageMenuGameObj.gameObject.SetActive(false);
        _servicesMenuGameObj.gameObject.SetActive(false);
    }
}
