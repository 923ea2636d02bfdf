using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles garage buy, select and upgrade clicks for the car stored in _selectCar, which must be
/// set before these handlers run.
/// </summary>
public class scriptUpgradeBuySelectSelectedButton : MonoSingleton<scriptUpgradeBuySelectSelectedButton> {

	//selected car

	[SerializeField]
	private Transform _selectCar;

	// the buy, select, selected buttons variables

	[SerializeField]
	private Button[] _buySelectSelectedButton;

	void Awake(){
		Instance = this;
	}

	//this method is called by the upgrade buy button
	public void UpgradeButton(){
		// Assumes the current garage item carries scriptUpgradeItemInfo; the level is raised
		// before the car data is saved, so the save includes it.
		scriptUI.Instance.GetCurrentlySelectedGarageItem.GetComponent<scriptUpgradeItemInfo>().IncreaseLevel();
		scriptJsonDataHandler.Instance.JsonUpdateCarData();
	}


	//this button is called by the selected buy button
	public void BuyOtherItem(){

		scriptSoundManager.Instance.TapButton();
		// Saves even when the purchase was refused for lack of coins, which rewrites unchanged
		// data.
		scriptServiceMenu.Instance.GetSelectedServiceItem.GetComponent<scriptServicesSelectedItem>().PurchasedItem();
		scriptJsonDataHandler.Instance.JsonUpdateCarData();
	}


	//onclick event for the buy car color button; each button passes its colour as a scriptVehicleData.CarColorEnum value
	public void SetCarColors(int color){
		_selectCar.GetComponent<scriptVehicleUpgradedInfo>().SetCarColour((scriptVehicleData.CarColorEnum)color);
		scriptJsonDataHandler.Instance.UpdateCarColour(_selectCar);
	}

	//sets the car buy button
	public void CarBuyButton(){
		scriptSoundManager.Instance.TapButton();

		_selectCar.GetComponent<scriptVehicleInfo>().CarPurchased();
	}


	//sets the car select button
	public void CarSelectButton(){
		scriptSoundManager.Instance.TapButton();

		_selectCar.GetComponent<scriptVehicleInfo>().CarSelectedForRace();
	}







	//This method is used to display the current status of the buy, select or selected mechanism
	public void BuySelectSelectedButtonShow(){
		scriptVehicleUpgradedInfo selectCar = _selectCar.GetComponent<scriptVehicleUpgradedInfo>();

		// Every button is hidden first so exactly one of buy, select or selected shows afterwards.
		foreach(Button button in _buySelectSelectedButton){
			button.gameObject.SetActive(false);

		}

		// Array order is fixed: 0 buy, 1 select, 2 selected; fewer than three buttons in the
		// inspector gives an index error.
		if(selectCar.ReturnVehicleClassReferece.GetSetBuyBool){
			if(selectCar.ReturnVehicleClassReferece.GetSetSelectBool){
				_buySelectSelectedButton[2].gameObject.SetActive(true);
			}else{
				_buySelectSelectedButton[1].gameObject.SetActive(true);
			}

		}else{
			_buySelectSelectedButton[0].gameObject.SetActive(true);
		}

	}

	public enum CarColorEnum{Red, Blue, White, Yellow, Black, Gray, Orange, Pink};



	public Transform SetCurrentSelectedCar{
		set{
			_selectCar= value;
		}
		get{
			return _selectCar;
		}
	}
}
