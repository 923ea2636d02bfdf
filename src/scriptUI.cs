/*
 * Keeps one shared set of Inspector-assigned UI and scene references: canvases, buttons, texts,
 * images, scrollbars, toggles, sprites, materials, transforms and the track camera. Each reference
 * sits in a private serialized field and is read through a property that returns the field
 * unchanged, with no checks or copying. Awake stores this component as the singleton Instance.
 * Other scripts then reach the references through scriptUI.Instance. For example, the service
 * purchase code fills the gas and nitrous bars, ticks the oil toggles, enables the watch button
 * and shows the low-coin panel through these properties.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Any field left unassigned in the Inspector reaches callers as null. Every property here passes
/// the stored value straight through, so the failure shows up at the caller's first member access,
/// not here.
/// </summary>
public class scriptUI : MonoSingleton<scriptUI> {

	// This code is used to store a reference to all buttons and text variables used in the enterty of the scripts
	//e.g.:
	//speedometer, trackCam, shift button, etc


	//=====================================================================================================
	//You can scroll through the inspector and see which reference is which
	//=====================================================================================================
	[SerializeField]
	private Canvas _mainMenuCanvas;

	[SerializeField]
	private Canvas _gamePlayCanvas;

	[SerializeField]
	private Transform _track;

	[SerializeField]
	private Image _startSignal;

	/// <summary>
	/// Every array field here is returned by its getter as the same array object. A caller that
	/// writes an element changes what every other caller sees. Index meanings are set only by the
	/// code that reads them.
	/// </summary>
	[SerializeField]
	private Sprite[] _paddleSprites;

	[SerializeField]
	private Button _paddleButton;

	[SerializeField]
	private Button _brakeButton;

	[SerializeField]
	private Button _nitrousButton;

	[SerializeField]
	private Text _gearNumberText;


	[SerializeField]
	private Image _endRaceMenu;

	[SerializeField]
	private Image _carControlPanel;

	[SerializeField]
	private Text _speedoText;


	[SerializeField]
	private Text _perfectShift;

	[SerializeField]
	private Text _timeText;

	[SerializeField]
	private Text _totalRewardText;

	[SerializeField]
	private Text _winConditionText;

	[SerializeField]
	private Text _goodPerfectText;

	[SerializeField]
	private Camera _trackCamera;

	[SerializeField]
	private Button _gamePlayBackButtons;


	[SerializeField]
	private Image[] _raceTraphyImage;

	[SerializeField]
	private Button _gearUpButton;

	[SerializeField]
	private Button _gearDownButton;

	[SerializeField]
	private Transform _startLine;

	[SerializeField]
	private Transform _initTrackCamPosition;

	[SerializeField]
	private Transform _trafficInstanciator;
	[SerializeField]
	private Text _gamePlaySpeed;
	[SerializeField]
	private Text _gamePlayTime;
	[SerializeField]
	private Button [] _raceMenuButton;
	[SerializeField]
	private Sprite _raceButtonEnable;
	[SerializeField]
	private Sprite _raceButtonDisable;
	[SerializeField]
	private Sprite _menuButtonEnable;
	[SerializeField]
	private Button _cup_B_MenuButton;
	[SerializeField]
	private Button _cup_A_MenuButton;

	[SerializeField]
	private Toggle _autoShiftToggle;
	[SerializeField]
	private Button _cup_Pro_MenuButton;

	[SerializeField]
	private Sprite[] _preRaceItem;
	[SerializeField]
	private Button[] _preRaceItemsButton;

	/// <summary>
	/// When a Gas service is bought, UpdateCarOilGasInfoUI sets this bar's size to 1, which fills
	/// the Unity Scrollbar handle. It also stores the item's lifespan on the selected car's data.
	/// </summary>
	[SerializeField]
	private Scrollbar _gasBar;
	/// <summary>
	/// When a Nitrous service is bought, the purchase code sets this bar's size to 1, the same way
	/// as the gas bar.
	/// </summary>
	[SerializeField]
	private Scrollbar _nitrousBar;
	/// <summary>
	/// When an EngineOil service is bought, the purchase code sets this toggle's isOn to true. The
	/// gear oil toggle below is handled the same way for GearOil.
	/// </summary>
	[SerializeField]
	private Toggle _engineOil;
	[SerializeField]
	private Toggle _gearOil;
	[SerializeField]
	private Sprite[] _toggleSprites;
	/// <summary>
	/// DisplayInfo sets this button's interactable flag from the item's _isVideoAdd value, so it is
	/// only clickable while a video-flagged service item is shown.
	/// </summary>
	[SerializeField]
	private Button _watchButton;
	[SerializeField]
	private Button _buyButton;
	[SerializeField]
	private Text _servicesNameText;
	[SerializeField]
	private Scrollbar[] _gearsScrollBar;

	[SerializeField]
	private Text _coinText;

	[SerializeField]
	private Text _coinIAPText;
	[SerializeField]
	private Text _coinIAPCostText;
	[SerializeField]
	private Text _coinIAPPanel;

	[SerializeField]
	private Image _carNotificationMenu;
	[SerializeField]
	private Image _gasNotificationMenu;
	/// <summary>
	/// This panel is exposed as GetCoinNotificationPanel, not under a name matching the field.
	/// PurchasedItem activates it when the current coin count is below the item price.
	/// </summary>
	[SerializeField]
	private Image _lowCoinsNotificationMenu;
	[SerializeField]
	private Image _videoAdsNotificationMenu;
	[SerializeField]
	private Image _7_min_videoAdNotification;
	[SerializeField]
	private Image _6_hours_videoAdNotification;
	[SerializeField]
	private Image _vehileColourPanel;
	[SerializeField]
	private Image _bgLockPanel;
	[SerializeField]
	private Image[] _coinCost;

	/// <summary>
	/// There are eight colour materials, declared in the same order as the CarColorEnum in
	/// scriptUpgradeBuySelectSelectedButton: Red, Blue, White, Yellow, Black, Gray, Orange, Pink.
	/// </summary>
	[SerializeField]
	private Material _redMaterial;
	[SerializeField]
	private Material _blueMaterial;
	[SerializeField]
	private Material _whiteMaterial;
	[SerializeField]
	private Material _yellowMaterial;
	[SerializeField]
	private Material _blackMaterial;
	[SerializeField]
	private Material _grayMaterial;
	[SerializeField]
	private Material _orangeMaterial;
	[SerializeField]
	private Material _pinkMaterial;
	/// <summary>
	/// Instance is set here, so any script reading scriptUI.Instance must run after this Awake.
	/// Otherwise it meets whatever MonoSingleton holds before assignment.
	/// </summary>
	void Awake(){
		Instance = this;
	}

	//garage menus variables
	[SerializeField]
	private Image _currentlySelectedUpgradeItem;
	[SerializeField]
	private Image _ListPanel;
	[SerializeField]
	private Image _adjTransmissionPanel;
	[SerializeField]
	private Text _adjSpeedText;
	[SerializeField]
	private Text[] _adjRatioTexts;
	[SerializeField]
	private Text _upgradeName;
	[SerializeField]
	private Text _costText;
	[SerializeField]
	private Text _currentLevelText;
	[SerializeField]
	private Image[] _engineItemsList;
	[SerializeField]
	private Image[] _driveTrainItemsList;
	[SerializeField]
	private Image[] _boltsOnsItemsList;
	[SerializeField]
	private Image _nitrousItemsList;

	[SerializeField]
	private Toggle[] _levelToggleList;

	[SerializeField]
	private Text _carDisplayName;

	//==================================
	//All garage variables are referenced immediately below
	//==================================
	public Image[] GetEngineItemsList{
		get{
			return _engineItemsList;
		}
	}

	public Image[] GetDriveTrainItemsList{
		get{
			return _driveTrainItemsList;
		}
	}

	public Image[] GetBoltsOnsItemsList{
		get{
			return _boltsOnsItemsList;
		}
	}

	public Image GetNitrousItemsList{
		get{
			return _nitrousItemsList;
		}
	}

	/// <summary>
	/// This is the only property here with a setter, so other code can change it at runtime.
	/// UpgradeButton calls GetComponent&lt;scriptUpgradeItemInfo&gt;().IncreaseLevel() on the
	/// value, so it must hold an Image whose GameObject carries that component before the upgrade
	/// button is pressed.
	/// </summary>
	public Image GetCurrentlySelectedGarageItem{
		set{
			_currentlySelectedUpgradeItem = value;
		}

		get{
			return _currentlySelectedUpgradeItem;
		}
	}

	public Image GetUpgradeListPanel{
		get{
			return _ListPanel;
		}
	}

	public Text GetGarageUpgradeNameText{
		get{
			return _upgradeName;
		}
	}

	public Text GetGarageUpgradeLevelText{
		get{
			return _currentLevelText;
		}
	}

	public Toggle[] GetGarageUpgradeLevelToggle{
		get{
			return _levelToggleList;
		}
	}

	public Text GetGarageUpgradeCostText{
		get{
			return _costText;
		}
	}

	public Image GetAdjTransmissionPanel{
		get{
			return _adjTransmissionPanel;
		}
	}

	public Text GetAdjTransmissionSpeedText{
		get{
			return _adjSpeedText;
		}
	}

	public Text[] GetAdjTransmissionRatioTexts{
		get{
			return _adjRatioTexts;
		}
	}


	//=============================================
	//All iap variables are referenced immediately below
	//=============================================

	public Text GetIAPCoinText{
		get{
			return _coinIAPText;
		}
	}

	public Text GetIAPCoinCostText{
		get{
			return _coinIAPCostText;
		}
	}

	public Text GetIAPCoinPanel{
		get{
			return _coinIAPPanel;
		}
	}

	//=============================================
	//All service variables are referenced immediately below
	//=============================================
	
	public Toggle GetEngineOilToggle{
		get{
			return _engineOil;
		}
	}

	public Toggle GetGearOilToggle{
		get{
			return _gearOil;
		}
	}

	/// <summary>
	/// This getter hands out the live Scrollbar, so writing its size changes the on-screen bar at
	/// once. For a Gas purchase the size goes to 1.
	/// </summary>
	public Scrollbar GetGasScrollBar{
		get{
			return _gasBar;
		}
	}

	public Scrollbar GetNitousScrollBar{
		get{
			return _nitrousBar;
		}
	}

	public Sprite[] GetTogglesSprite{
		get{
			return _toggleSprites;
		}
	}

	/// <summary>
	/// This getter returns the Button itself. Callers look up its UnityEngine.UI.Button again with
	/// GetComponent before setting interactable.
	/// </summary>
	public Button GetWatchButton{
		get{
			return _watchButton;
		}
	}

	public Button GetBuyButton{
		get{
			return _buyButton;
		}
	}

	public Text GetServiceNameText{

		get{
			return _servicesNameText;
		}
	}
	//==========================================================

	public Toggle GetAutoShiftToggle{
		get{
			return _autoShiftToggle;
		}
	}

	public Text GetCoinText{
	get
		{
			return _coinText;
		}
	}



	public Canvas GetMainMenuCanvas{
		get{
			return _mainMenuCanvas;
		}
	}
	public Canvas GetGamePlayCanvas{
		get{
			return _gamePlayCanvas;
		}
	}
	public Text GetCarDisplayName{
		get{
			return _carDisplayName;
		}
	}
	public Transform GetRaceTrack{
		get{
			return _track;
		}
	}
	public Image GetStartSignal{
		get{
			return _startSignal;
		}
	}
	public Sprite[] GetPaddleSprites{
		get{
			return _paddleSprites;
		}
	}
	public Button GetPaddleButton{
		get{
			return _paddleButton;
		}
	}
	public Button GetBrakeButton{
		get{
			return _brakeButton;
		}
	}
	public Button GetNitrousButton{
		get{
			return _nitrousButton;
		}
	}
	public Text GetGearNumberText{
		get{
			return _gearNumberText;
		}
	}
	public Text GetSpeedoText{
		get{
			return _speedoText;
		}
	}
	public Text GetPerfectShiftText{
		get{
			return _perfectShift;
		}
	}
	public Text GetTimeText{
		get{
			return _timeText;
		}
	}
	public Text GetTotalRewardText{
		get{
			return _totalRewardText;
		}
	}
	public Text GetWinCondition{
		get{
			return _winConditionText;
		}
	}
	public Image GetEndRaceMenu{
		get{
			return _endRaceMenu;
		}
	}
	public Camera GetTrackCamera{
		get{
			return _trackCamera;
		}
	}
	public Text GetGoodPerfectShift{
		get{
			return _goodPerfectText;
		}
	}
	public Image GetCarControlUI{
		get{
			return _carControlPanel;
		}
	}
	public Button GetGamePlayBackButton{
		get{
			return _gamePlayBackButtons;
		}
	}
	public Button GetGearUpButton{
		get{
			return _gearUpButton;
		}
	}
	public Button GetGearDownButton{
		get{
			return _gearDownButton;
		}
	}
	public Transform GetRaceStartLine{

		get{
			return _startLine;
		}
	}
	public Transform GetInitTrackCamPosition{
		get{
			return _initTrackCamPosition;
		}
	}

	public Text GetGamePlayCarSpeed{
		get{
			return _gamePlaySpeed;
		}
	}
	public Text GetGamePlayTime{
		get{
			return _gamePlayTime;
		}
	}
	public Image GetCarNotificationText{
		get{
			return _carNotificationMenu;
		}
	}
	public Image GetGasNotificationText{
		get{
			return _gasNotificationMenu;
		}
	}
	public Image VideoAdsNotificationText{
		get{
			return _videoAdsNotificationMenu;
		}
	}
	/// <summary>
	/// This getter returns _lowCoinsNotificationMenu, the image the purchase flow activates when
	/// coins fall short.
	/// </summary>
	public Image GetCoinNotificationPanel{
		get{
			return _lowCoinsNotificationMenu;
		}
	}
	public Image Get_7_min_VideoAdNotificationPanel{
		get{
			return _7_min_videoAdNotification;
		}
	}
	public Image Get_6_hours_VideoAdNotificationPanel{
		get{
			return _6_hours_videoAdNotification;
		}
	}
	public Image GetVehicleColourPanel{
		get{
			return _vehileColourPanel;
		}
	}
	public Button[] GetRaceButtons{
		get{
			return _raceMenuButton;
		}
	}
	public Image[] GetRaceTraphyImage{
		get{
			return _raceTraphyImage;
		}
	}
	public Sprite GetRaceButtonsEnableSprite{
		get{
			return _raceButtonEnable;
		}
	}
	public Sprite GetRaceButtonsDisableSprite{
		get{
			return _raceButtonDisable;
		}
	}
	public Sprite GetMenuButtonsEnableSprite{
		get{
			return _menuButtonEnable;
		}
	}
	public Button GetB_CupRaceButton{
		get{
			return _cup_B_MenuButton;
		}
	}
	public Button GetA_CupRaceButton{
		get{
			return _cup_A_MenuButton;
		}
	}
	public Button GetPro_CupRaceButton{
		get{
			return _cup_Pro_MenuButton;
		}
	}
	public Material GetRedMaterial{
		get{
			return _redMaterial;
		}
	}
	public Material GetBlueMaterial{
		get{
			return _blueMaterial;
		}
	}
	public Material GetWhiteMaterial{
		get{
			return _whiteMaterial;
		}
	}
	public Material GetYellowMaterial{
		get{
			return _yellowMaterial;
		}
	}
	public Material GetBlackMaterial{
		get{
			return _blackMaterial;
		}
	}
	public Material GetGrayMaterial{
		get{
			return _grayMaterial;
		}
	}
	public Material GetOrangeMaterial{
		get{
			return _orangeMaterial;
		}
	}
	public Material GetPinkMaterial{
		get{
			return _pinkMaterial;
		}
	}
	/// <summary>
	/// This getter returns the _gearsScrollBar array itself. The property name is used exactly as
	/// written by any caller.
	/// </summary>
	public Scrollbar[] GerGearScrollBars{
		get{
			return _gearsScrollBar;
		}
	}
	public Sprite[] PreRaceItemSprites{
		get{
			return _preRaceItem;
		}
	}
	public Button[] PreRaceItemButtons{
		get{
			return _preRaceItemsButton;
		}
	}
	public Transform GetTrafficInstanciator{
		get{
			return _trafficInstanciator;
		}
	}
	/// <summary>
	/// This getter returns _bgLockPanel. Like every getter above, it does no null check, so an
	/// unassigned panel becomes a null reference for the caller.
	/// </summary>
	public Image GetBGLock{
		get{
			return _bgLockPanel;
		}
	}



}
