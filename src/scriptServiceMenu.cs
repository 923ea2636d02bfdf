using UnityEngine;
using UnityEngine.UI;       
/// <summary>
/// This script can be found on the ServiceInfo gameobject within the ServiceMenu gameobject
/// within the MenuScene
/// This class is responsible for maintinaing all four lists and switching between them,
/// each having the Left and Right control.
/// </summary>
public class scriptServiceMenu : MonoSingleton<scriptServiceMenu> {

    /// <summary>
    /// This  is just an image, when any 2D or 3D image is tapped it will go 
	///to the top.
    /// It works as a background.
    /// </summary>
    [SerializeField]
    private Image _listScreenGameObj;
    /// <summary>
    /// This is the text object that describes the cost to perform the service;
    /// </summary>
    [SerializeField]
    private Text _costBox;
    /// <summary>
    /// This is the text at the top that describes the part of the car for the service.
    /// </summary>
    [SerializeField]
    private Text _mainName;
    /// <summary>
    /// This is just a place holder image that holds the focussed image.
    /// The service wanting to be performed currently.
    /// </summary>
    [SerializeField]
    private Image _currentSelectItem;
    /// <summary>
    /// This variable holds the serial number of the focussed service image(currentlyselected).
    /// </summary>
    private static int _serialNumber=0;
    /// <summary>
    /// This variable holds the images that are gas related.
    /// </summary>
    [SerializeField]
    private Image[] _gasItmsListGameObj;
    /// <summary>
    /// This array holds the images that are engine oil related.
    /// </summary>
    [SerializeField]
    private Image[] _egineOilItemsListGameObj;
    /// <summary>
    /// This array holds all the images that are Gear Oil related.
    /// </summary>
    [SerializeField]
    private Image[] _gearOilItemsListGameObj;
    /// <summary>
    /// This array holds all the iamges that are nitrous related.
    /// </summary>
    [SerializeField]
    private Image[] _nitrousItemsListGameObj;
    /// <summary>
    /// This array holds the images of the list that is currently shown.
    /// </summary>
    [SerializeField]
    private Image[] _currentSelectedListRef;

    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// This method switches to the gas items on the "Gas" button's click
    /// and will enable only the selected image of the gas items on the UI
    /// and will disable all other images(GameObjects)
    /// </summary>
    public void ShowGasItemsList()
    {
        scriptSoundManager.Instance.TapButton();
        scriptUI.Instance.GetServiceNameText.text = "Gas";
        // The item being shown must be hidden while _serialNumber still points at it, before the
        // index is reset.
        DisableCurrentItem();
        // Every list opens on its first item.
        _serialNumber = 0;
        _currentSelectedListRef = _gasItmsListGameObj;
        DisplaySelectedItem();
    }

    /// <summary>
    /// This method switches to the engine oil items on the "engine Oil" button's click
    /// and will enable only the selected image of the engine Oil items on the UI
    /// and will disable all other images(GameObjects)
    /// </summary>
    public void ShowEngineItemsList()
    {
        scriptSoundManager.Instance.TapButton();
        scriptUI.Instance.GetServiceNameText.text = "Engine Oil";
        DisableCurrentItem();
        _serialNumber = 0;
        _currentSelectedListRef = _egineOilItemsListGameObj;
        DisplaySelectedItem();
    }

    /// <summary>
    /// This method switches to the gear oil items on the "gear oil" button's click
    /// and will enable only the selected image of the gear oil items on the UI
    /// and will disable all other images(GameObjects)
    /// </summary>
    public void ShowGearOilItemsList()
    {
        scriptSoundManager.Instance.TapButton();
        scriptUI.Instance.GetServiceNameText.text = "Gear Oil";
        DisableCurrentItem();
        _serialNumber = 0;
        _currentSelectedListRef = _gearOilItemsListGameObj;
        DisplaySelectedItem();
    }

    public void ShowNitrousItemsList()
    {
        scriptSoundManager.Instance.TapButton();
        scriptUI.Instance.GetServiceNameText.text = "Nitrous";
        DisableCurrentItem();
        _serialNumber = 0;
        _currentSelectedListRef = _nitrousItemsListGameObj;
        DisplaySelectedItem();
    }

    /// <summary>
    /// Next button's action method
    /// </summary>
    public void NextButton()
    {
        scriptSoundManager.Instance.TapButton();
        // The index stops at the last item instead of wrapping; a tap at either end only plays the
        // sound.
        if (_serialNumber < (_currentSelectedListRef.Length - 1))
        {
            _serialNumber++;
            DisplaySelectedItem();
        }

    }

    /// <summary>
    /// Previous button's action method
    /// </summary>
    public void PreviousButton()
    {
        scriptSoundManager.Instance.TapButton();
            if (_serialNumber > 0)
            {
                _serialNumber--;
                DisplaySelectedItem();
            }
  }
    /// <summary>
    /// returns instance of Cost box text
    /// </summary>
    public Text GetCostBox
    {
        get
        {
           return _costBox;
        }
    }

    /// <summary>
    /// This method disables the currently shown item of the current list.
    /// </summary>
    private void DisableCurrentItem()
    {
        // An empty current list is skipped so it is not indexed.
        if (_currentSelectedListRef.Length > 0)
            _currentSelectedListRef[_serialNumber].gameObject.SetActive(false);
    }

    /// <summary>
    /// This method enables the selected( based on the varible _serialNumber) image.
    /// </summary>
    private void DisplaySelectedItem()
    {
        // Assumes the current list is not empty and _serialNumber is within its range; an empty
        // list would throw here.
        _currentSelectedListRef[_serialNumber].gameObject.SetActive(true);
        _listScreenGameObj.gameObject.SetActive(true);
        _currentSelectItem = _currentSelectedListRef[_serialNumber];
        _currentSelectedListRef[_serialNumber].GetComponent<scriptServicesSelectedItem>().DisplayInfo();
        // Every item except the selected one is hidden. IndexOf finds the first match, so if the
        // same Image appears twice, the later copy is hidden even when it is the selected one.
        foreach (Image _items in _currentSelectedListRef)
        {
            if (System.Array.IndexOf(_currentSelectedListRef, _items) != _serialNumber)
            {
                _items.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// returns the currently selected service item image
    /// </summary>
    public Image GetSelectedServiceItem
    {
        get
        {
            return _currentSelectItem;
        }
    }

}
