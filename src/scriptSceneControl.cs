/*
 * Runs a drag race from the main menu through the finish. QuickRace or CupRace goes through
 * RaceSettings to spawn the player car and hand it to the camera and the speed/gear display. It
 * then sets the race type, which InstanceAICar reads to pick and spawn an enemy. ShowStartSignal
 * steps through the start lights one second at a time and, on the last light, releases both cars.
 * EndRace tears everything down, saves the best time through SaveScore and clears the shared race
 * counters, stopping any light coroutine still running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
/// <summary>
/// This script can be found on the SceneController gameobject within the MenuScene
/// This class will control flow of the scene during start of the race
/// at the end of the race, and update texts on the UITextDisplayer gameobject within the
/// GamePlayScene.
/// </summary>
public class scriptSceneControl : MonoSingleton<scriptSceneControl> {

    /// <summary>
    /// This variable gets prefab of the vehicle selected in the Garage menu scene
    /// and is instantiated in the GamePlayScene.
    /// NOTE: We shouldn't work on this prefab in game scene. Need to use a cloned object.
    /// </summary>
    [SerializeField]
    private GameObject _instanceCar;
    /// <summary>
    /// Instance of the AI Car (That is a clon of the Selected Car)
    /// </summary>
    [SerializeField]
    private GameObject _AIInstance;
     /// <summary>
    /// This instance is of a car that we play against in the game
    /// which randomly gets selected from the people mode cars. We don't get to
    /// play the enemy car.
    /// </summary>
    [SerializeField]
    private GameObject _enemyCar;
    /// <summary>
    /// Control car via mobile Acceleromter and tilt sensors/g-Forces.
    /// </summary>
    [SerializeField]
    private bool _mobileControl;

    /// <summary>
    /// True while the track camera is in the in-car view; ChangeCameraView flips it, and EndRace
    /// clears it so the next race starts in the chase view.
    /// </summary>
    [SerializeField]
    private bool _driveView;
    /// <summary>
    /// This holds the count value of the number of start signal lights.
    /// </summary>
    [SerializeField]
    private int _countDown;
    /// <summary>
    /// This holds the total number of start signal lights.
    /// </summary>
    [SerializeField]
    private int _maxCountDown;

    /// <summary>
    /// Only read and written through GetSetTotalRaceWin; nothing in this class changes it.
    /// </summary>
    [SerializeField]
    private int _totalRaceWin;

    /// <summary>
    /// Registers this object as the singleton so the other scripts can reach it through Instance.
    /// </summary>
    void Awake() {

        Instance = this;
    }
    
    /// <summary>
    /// Call this method on click of the "Quick Race" button on MainMenu
    /// </summary>
    public void QuickRace() { 
		// When IsCarRefill reports true, the method returns before anything is spawned or the menu
		// is changed.
		if (scriptNotification.Instance.IsCarRefill ())
			return;
        // Must run before the nitrous setup below, because RaceSettings is what creates
        // _instanceCar.
        RaceSettings();
        // The race type has to be set before InstanceAICar, which switches on it to choose the
        // enemy.
        scriptRaceControll.Instance.GetRaceTypeEnum = scriptRaceControll.RaceType.QuickRace;
        InstanceAICar();
        // The boost is enabled only when both the nitrous value and the nitrous level are above
        // zero; otherwise the nitrous button is hidden.
        if(scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousValue > 0 && 
        scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousLevel >0)
        {
            // Burn rate is the level divided by 100, and power is the level divided by 2; for
            // example, level 20 gives a burn rate of 0.2 and a power of 10.
            _instanceCar.GetComponentInChildren<GasMotor>().boostBurnRate = (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousLevel / 100f);
            _instanceCar.GetComponentInChildren<GasMotor>()._boostPower = (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousLevel / 2f);
            scriptUI.Instance.GetNitrousButton.gameObject.SetActive(true);
        }
        else
        scriptUI.Instance.GetNitrousButton.gameObject.SetActive(false);

		scriptBannerRequest.Instance.RequestBanner ();

    }
    /// <summary>
    /// Wipes every PlayerPrefs key, including the "Score" best times that SaveScore compares
    /// against.
    /// </summary>
    public void DeleteAllPrefabs() {
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Call this method on click of the "Cup Race" button on MainMenu
    /// </summary>
    public void CupRace() {
		if (scriptNotification.Instance.IsCarRefill ())
			return;
        // The entry fee is checked before RaceSettings, so a player without enough coins sees the
        // coin panel and no car is spawned.
        if (scriptEntryPayOut.GetEntry > scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin) {
            scriptUI.Instance.GetCoinNotificationPanel.gameObject.SetActive(true);
				return;
        }
        RaceSettings();
        // Called after RaceSettings and before the race type is set; the order matters because
        // InstanceAICar below needs CupRace set.
        scriptEntryPayOut.Instance.RaceButton();
        scriptRaceControll.Instance.GetRaceTypeEnum = scriptRaceControll.RaceType.CupRace;
        InstanceAICar();
        if(scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousValue > 0 && 
        scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousLevel >0)
        {
             _instanceCar.GetComponentInChildren<GasMotor>().boostBurnRate = (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousLevel / 100f);
             _instanceCar.GetComponentInChildren<GasMotor>()._boostPower = (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetNitrousLevel / 2f);
            scriptUI.Instance.GetNitrousButton.gameObject.SetActive(true);
        }
        else
        scriptUI.Instance.GetNitrousButton.gameObject.SetActive(false);

		scriptBannerRequest.Instance.RequestBanner ();

    }
    private void InstanceAICar() {

        // Relies on the caller having set GetRaceTypeEnum first.
        switch (scriptRaceControll.Instance.GetRaceTypeEnum) {
            case scriptRaceControll.RaceType.QuickRace:
		 
                // Random.Range with integers excludes the upper bound, so the index covers 0 to
                // Length-1 of the garage list. The chosen vehicle is loaded by name from
                // Resources/Vehicles and placed exactly on the second start position.
                _enemyCar = Instantiate(Resources.Load("Vehicles/" +scriptGarageMenu.Instance.GetVehicleList[UnityEngine.Random.Range(0, scriptGarageMenu.Instance.GetVehicleList.Length)].transform.name), 
                    new Vector3(scriptTrackInfo.Instance.GetSecondStartingPosition.position.x, scriptTrackInfo.Instance.GetSecondStartingPosition.position.y,
                        scriptTrackInfo.Instance.GetSecondStartingPosition.position.z),//position
                    Quaternion.identity) as GameObject;//rotation
                break;
            case scriptRaceControll.RaceType.CupRace:
                // Each cup loads a fixed prefab and spawns it 2 units behind the second start
                // position on the z axis.
                switch (scriptEntryPayOut.GetSetCupName) {
                    case "C Cup":						
                        _enemyCar = Instantiate(Resources.Load("Vehicles/YC COUPE"),
                            new Vector3(scriptTrackInfo.Instance.GetSecondStartingPosition.position.x, scriptTrackInfo.Instance.GetSecondStartingPosition.position.y,
                                scriptTrackInfo.Instance.GetSecondStartingPosition.position.z - 2f),//position
                            Quaternion.identity) as GameObject;//rotation
                        break;
                    case "B Cup":						
                        _enemyCar = Instantiate(Resources.Load("Vehicles/RL SPORT"),
                        new Vector3(scriptTrackInfo.Instance.GetSecondStartingPosition.position.x, scriptTrackInfo.Instance.GetSecondStartingPosition.position.y,
                            scriptTrackInfo.Instance.GetSecondStartingPosition.position.z - 2f),//position
                        Quaternion.identity) as GameObject;//rotation
                        break;
                    case "A Cup":						
                        _enemyCar = Instantiate(Resources.Load("Vehicles/ghz_Car_50"),
                        new Vector3(scriptTrackInfo.Instance.GetSecondStartingPosition.position.x, scriptTrackInfo.Instance.GetSecondStartingPosition.position.y,
                            scriptTrackInfo.Instance.GetSecondStartingPosition.position.z - 2f),//position
                        Quaternion.identity) as GameObject;//rotation
                        break;
                    case "Pro Cup":						
                        _enemyCar = Instantiate(Resources.Load("Vehicles/ghz_Car_57"),
                    new Vector3(scriptTrackInfo.Instance.GetSecondStartingPosition.position.x, scriptTrackInfo.Instance.GetSecondStartingPosition.position.y,
                        scriptTrackInfo.Instance.GetSecondStartingPosition.position.z - 2f),//position
                    Quaternion.identity) as GameObject;//rotation
                        break;
                }
                break;

        }
        // The enemy gets its AI components here, but FollowAI stays disabled until the green light
        // in ShowStartSignal. The low 0.1 throttle holds it until then.
        _enemyCar.AddComponent<scriptCarAIUpgrades>();
        _enemyCar.AddComponent<FollowAI>();
        _enemyCar.GetComponent<FollowAI>().enabled = false;
        _enemyCar.GetComponentInChildren<GearboxTransmission>().automatic = true;
        _enemyCar.GetComponentInChildren<GearboxTransmission>().startGear = 2;
        _enemyCar.GetComponent<VehicleParent>().SetAccel(0.1f);
        _enemyCar.tag = "Enemy";
        // Removes the player-input, debug and upgrade components from the clone so only the AI
        // drives it; Unity's Destroy takes effect at the end of the frame.
        Destroy(_enemyCar.GetComponent<MobileInputGet>());
        Destroy(_enemyCar.GetComponent<VehicleDebug>());
        Destroy(_enemyCar.GetComponent<BasicInput>());
        Destroy(_enemyCar.GetComponent<AmplifyMotionObject>());
        Destroy(_enemyCar.GetComponent<scriptGetVehicleUpgrade>());
    }
    private void RaceSettings() {

        // Turns off the menu music source; EndRace turns it back on.
        scriptSoundManager.Instance.GetComponentInChildren<AudioSource>().enabled = false;
        scriptUI.Instance.GetMainMenuCanvas.gameObject.SetActive(false);
        scriptUI.Instance.GetGamePlayCanvas.gameObject.SetActive(true);
		scriptUI.Instance.GetRaceTrack.gameObject.SetActive(true);
		 // The player car is loaded from Resources/Vehicles by the selected car's name and spawned
		 // at the first start position with no rotation.
		 _instanceCar = Instantiate(Resources.Load("Vehicles/" + 
		scriptJsonDataHandler.Instance.GetSetSelctedCar.name), new Vector3(scriptTrackInfo.Instance.GetFirstStartingPosition.position.x, 
		scriptTrackInfo.Instance.GetFirstStartingPosition.position.y, 
		scriptTrackInfo.Instance.GetFirstStartingPosition.position.z),//position
		Quaternion.identity) as GameObject;
         _instanceCar.tag = "Player";
        _instanceCar.AddComponent<scriptAcceleroMeter>();
        // The speed/gear display reads from these two references during the race, and EndRace sets
        // them back to null.
        scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance = _instanceCar.GetComponentInChildren<GearboxTransmission>();
        scriptCarSpeedAndGear.Instance.GetSetVehicleParentInstance = _instanceCar.GetComponent<VehicleParent>();
        // These chase-camera values are the same ones ChangeCameraView restores when leaving the
        // in-car view.
        scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().target = _instanceCar.transform;
        scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().height = 2f;
        scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().distance = 8f;
		scriptRaceControll.Instance.GetSetWinBool = true;

    }
    /// <summary>
    /// Steps that depend on the car come in a set order: the camera is re-parented to the track
    /// first, because ChangeCameraView may have parented it under a transform taken from the car,
    /// which is destroyed further down.
    /// </summary>
    public void EndRace() {
		scriptBannerRequest.Instance.HideBanner ();
        scriptUI.Instance.GetTrackCamera.transform.SetParent(scriptUI.Instance.GetRaceTrack.transform);
        scriptUI.Instance.GetTrackCamera.transform.position = scriptUI.Instance.GetInitTrackCamPosition.position;
        scriptUI.Instance.GetTrackCamera.transform.rotation = scriptUI.Instance.GetInitTrackCamPosition.rotation;
        scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().height = 4f;
        scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().distance = 16f;
        _driveView = false;
		scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().target = null;
        scriptUI.Instance.GetGamePlayBackButton.GetComponent<Button>().interactable = true;
        scriptUI.Instance.GetMainMenuCanvas.gameObject.SetActive(true);
        scriptUI.Instance.GetGamePlayCanvas.gameObject.SetActive(false);
		scriptUI.Instance.GetEndRaceMenu.gameObject.SetActive(false);
		scriptUI.Instance.GetRaceTrack.gameObject.SetActive(false);

        scriptUI.Instance.GetStartSignal.gameObject.SetActive(false);
		scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().target = null;
        scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().enabled = false;
		scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance = null;
        scriptCarSpeedAndGear.Instance.GetSetVehicleParentInstance = null;
        _countDown = 0;
        scriptUI.Instance.GetTrafficInstanciator.GetComponent<scriptTrafficInstanciator>().enabled = false;
        // Switches the lights off by hand, because StopAllCoroutines below can cancel
        // HideStartSignal before it does this. The loop assumes the start signal has at least
        // _maxCountDown children.
        for (int i = 0; i < _maxCountDown; i++) {
            scriptUI.Instance.GetStartSignal.transform.GetChild(i).GetComponent<Toggle>().isOn = false;
        }
        // Stops any pending ShowStartSignal or HideStartSignal so a race that ends early does not
        // go on lighting signals or releasing destroyed cars.
        StopAllCoroutines();
        Destroy(_instanceCar);
        Destroy(_enemyCar);
        scriptSoundManager.Instance.GetComponentInChildren<AudioSource>().enabled = true;
        scriptSpeedoMeter.Instance.instance = scriptSpeedoMeter.RevEngineEnum.none;
        scriptSpeedoMeter.Instance.tParm = 0f;
        scriptSpeedoMeter.Instance.transform.rotation = Quaternion.Euler(0, 0, 0);
        scriptUI.Instance.GetCarControlUI.gameObject.SetActive(true); 
        // Must run before GetTime is zeroed on the next line, since SaveScore reads the finished
        // race time.
        SaveScore();
        scriptRaceControll.Instance.GetTime = 0f;
        scriptRaceControll.Instance.GetSetReward = 0f;
        scriptRaceControll.Instance.GetSetGoodShift = 0;
        scriptRaceControll.Instance.GetSetPerfecShift = 0;
        scriptUI.Instance.GetCarControlUI.gameObject.SetActive(false);
		// Clears both references so the enemy getter and the car getter return null between races.
		_enemyCar = _instanceCar = null;

    }
    /// <summary>
    /// Coroutin: Calls toggle for each start signal in each turn of the game.
    /// This is done to making the start light appear simultaneously with a count down.
    /// Called at the onset of the game.
    /// </summary>
    /// <returns></returns>
    public IEnumerator ShowStartSignal() {

        // Each pass waits one second, then either lights the next red light and starts itself
        // again, or lights the last light and starts the race. With _maxCountDown = 3, the red
        // lights go on at 1 s and 2 s, and at 3 s _countDown is 2, which is not below 2, so the
        // third light turns green.
        yield return new WaitForSeconds(1f);
        scriptUI.Instance.GetCarControlUI.gameObject.SetActive(true);
        // Uses _instanceCar, so the coroutine may only run after RaceSettings has spawned the car.
        scriptSpeedoMeter.Instance.GetSetMotor = _instanceCar.GetComponentInChildren<GasMotor>();
        scriptUI.Instance.GetStartSignal.gameObject.SetActive(true);
        scriptCarSpeedAndGear.Instance.GetComponent<MobileInput>().SetEbrake(0);
        if (_countDown < _maxCountDown - 1) {
            scriptSoundManager.Instance.PlayRedLight();
            scriptUI.Instance.GetStartSignal.transform.GetChild(_countDown).GetComponent<Toggle>().isOn = true;
            _countDown++;
            StartCoroutine(ShowStartSignal());
        }
        else {
			scriptSoundManager.Instance.PlayGreenLight();
			scriptUI.Instance.GetStartSignal.transform.
			GetChild(_countDown).GetComponent<Toggle>().isOn = true;
            // The back button stays locked from the green light until EndRace unlocks it.
            scriptUI.Instance.GetGamePlayBackButton.GetComponent<Button>().interactable = false;
            StartCoroutine(HideStartSignal());
            // Phone tilt input is switched on only when _mobileControl is set.
            _instanceCar.GetComponent<MobileInputGet>().enabled = _mobileControl;
            _instanceCar.GetComponent<scriptAcceleroMeter>().enabled = _mobileControl;
            scriptRaceControll.Instance.GetSetEndRaceBool = false;
            // Releases the enemy: the e-brake comes off, the AI starts and it goes to full
            // throttle, replacing the 0.1 hold set in InstanceAICar.
            _enemyCar.GetComponent<VehicleParent>().SetEbrake(0f);
            _enemyCar.GetComponent<FollowAI>().enabled = true;
            _enemyCar.GetComponent<VehicleParent>().SetAccel(1f);
            scriptUI.Instance.GetTrafficInstanciator.GetComponent<scriptTrafficInstanciator>().enabled = true;
        }
    }
	/// <summary>
    /// Coroutin: Turns off all the start signal lights after a short delay
    /// and resets the count down.
    /// </summary>
    /// <returns></returns>
    IEnumerator HideStartSignal() {
        // Leaves the lights on for two seconds after green, then clears every light and resets
        // _countDown so the next race counts from zero.
        yield return new WaitForSeconds(2f);
        int i = 0;
        while (i < _maxCountDown) {
            scriptUI.Instance.GetStartSignal.transform.GetChild(i).GetComponent<Toggle>().isOn = false;
            i++;
        }
        _countDown = 0;
        scriptUI.Instance.GetStartSignal.gameObject.SetActive(false);
    }
    /// <summary>
    ///returns the instance of the enemy car
    /// </summary>
    public GameObject GetEnemyCar {
        // Returns null before a race and after EndRace.
        get {
            return _enemyCar;
        }
    }
    /// <summary>
    /// returns the instance of the game car
    /// </summary>
    public GameObject GetInstanceCar {
        // Returns null before a race and after EndRace.
        get {
            return _instanceCar;
        }
    }

    /// <summary>
    /// Gets external call when player wins the race.
    /// </summary>
    public void EnemyCaBreaks(bool value) {
        // True sets full brake and no throttle; false sets full throttle again. Either way it
        // needs a live enemy car.
        if (value) {
            _enemyCar.GetComponent<VehicleParent>().SetAccel(0);
            _enemyCar.GetComponent<VehicleParent>().SetBrake(1f);
        }
        else {
            _enemyCar.GetComponent<VehicleParent>().SetAccel(1);
            _enemyCar.GetComponent<VehicleParent>().SetBrake(0);
        }
    }
    public void SaveScore() {
        // The best time is stored in PlayerPrefs under "Score" followed by the selected car's
        // leaderboard code, so each leaderboard keeps its own record.
        var leaderBoardCode = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>()._leaderBoardCode;
        // The time is kept in hundredths of a second, so 12.34 seconds becomes 1234.
        short raceTime = (short)(scriptRaceControll.Instance.GetTime * 100);
        // A score is posted the first time for a leaderboard, and after that only when the new
        // time is lower than the stored one; a lower time counts as better.
        if (!(PlayerPrefs.HasKey("Score" + leaderBoardCode))) {
            PlayerPrefs.SetInt("Score" + leaderBoardCode, raceTime);
            LeaderBoardsManager.Instance.PostScore(leaderBoardCode, raceTime);
		} else if (PlayerPrefs.GetInt("Score" + leaderBoardCode) > raceTime) {
            LeaderBoardsManager.Instance.PostScore(leaderBoardCode, raceTime);
            PlayerPrefs.SetInt("Score" + leaderBoardCode, raceTime);
        }
    }
    /// <summary>
    /// Switches between the in-car view and the chase view. The in-car view parents the camera to
    /// the drive-view transform from the car's scriptCarStartingStyle, moves it to the origin and
    /// sets a very short height and distance. The chase view puts back the height of 2 and distance
    /// of 8 and parents the camera to the initial track position.
    /// </summary>
    public void ChangeCameraView() {
        if (!_driveView) {
            scriptUI.Instance.GetTrackCamera.transform.SetParent(
                    _instanceCar.GetComponent<scriptCarStartingStyle>().GetSetDriveCameraView);
            scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().target =
            _instanceCar.GetComponent<scriptCarStartingStyle>().GetSetDriveCameraView;
            scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().height = 0.1f;
            scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().distance = 0.15f;
            _driveView = true;
            scriptUI.Instance.GetTrackCamera.transform.position = new Vector3(0f, 0f, 0f);
            scriptUI.Instance.GetTrackCamera.transform.rotation = Quaternion.identity;
        }
        else {
            scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().height = 2f;
            scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().distance = 8f;
            scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().target = _instanceCar.transform;
            scriptUI.Instance.GetTrackCamera.transform.SetParent(scriptUI.Instance.GetInitTrackCamPosition.transform);
            _driveView = false;
        }
    }
    /// <summary>
    /// Plain access to _totalRaceWin for other scripts.
    /// </summary>
    public int GetSetTotalRaceWin {
        get {
            return _totalRaceWin;
        }
        set {
            _totalRaceWin = value;
        }
    }
    /// <summary>
    /// Lets other scripts read or force the in-car view flag without moving the camera.
    /// </summary>
    public bool DriveViewBool {
        get {
            return _driveView;
        }
        set {
            _driveView = value;
        }
    }	
}
