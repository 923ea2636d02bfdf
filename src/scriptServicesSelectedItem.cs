using UnityEngine;

/// <summary>
/// One priced service offer (gas, engine oil, gear oil or nitrous) shown in the service menu; it
/// charges coins and applies its lifespan to the car currently selected in the JSON data handler.
/// </summary>
public class scriptServicesSelectedItem : MonoBehaviour {

	// this int value below determines the price of the item
	[SerializeField]
	private int _ServiceItemPrices;

	//this int value determines the lifespan of the item
	[SerializeField]
	private int _lifeSpan;

	//this bool value is used to enable the watch button
	[SerializeField]
	private bool _isVideoAdd;

	//this enum list is for determining which item in the list it is related to
	public enum EnumForSelectedServices{Gas, EngineOil, GearOil, Nitrous};
	[SerializeField]
	private EnumForSelectedServices _value;

	//this method displays the information about an item
	public void DisplayInfo(){
		// The cost box is rebuilt from scratch on every call, so the " / Video" suffix below never
		// piles up across selections.
		scriptServiceMenu.Instance.GetCostBox.text = "Cost: "+_ServiceItemPrices;

		// The watch button is set both ways here, so selecting a non-video item turns off a watch
		// button left on by a previous video item.
		if(_isVideoAdd){
			scriptServiceMenu.Instance.GetCostBox.text +=" / Video";
		
			scriptUI.Instance.GetWatchButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}else{
			scriptUI.Instance.GetWatchButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}

	//this method checks the player's gold to currency to buy the item and checks if the player has enough money
	public void PurchasedItem(){
		// Equal coins are enough: with 100 coins and a price of 100 the purchase goes through and
		// leaves 0.
		if(scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin >= _ServiceItemPrices){

			// Coins are taken before any car value changes; nothing below undoes this deduction if
			// a later step throws.
			scriptCoinSystem.Instance.DecreaseCoins(_ServiceItemPrices);

			// The synthetic flag is written before the lifespan and UI refresh, so the car's
			// services UI refreshed afterwards sees both changes.
			UpdateGasOilSyntheticInfo();

			UpdateCarOilGasInfoUI();

			scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().UpdateSetvicesUI();

		}else{
			// Coins and car data stay untouched when the player cannot afford the item; only the
			// low-coins panel opens.
			scriptUI.Instance.GetCoinNotificationPanel.gameObject.SetActive(true);
		}
	}

	//this method updates the derivatives of gas, gearoil or engineoil if it has been upgraded to syntheticoil or synthetic gasoline
	public void UpdateGasOilSyntheticInfo(){

		//runs a switch statement to determine which item it is, gas, engineoil or gasoline and sets a value for the vehicle
		switch(_value){
		// The video flag doubles as the synthetic marker: a video item sets the flag true and a
		// regular item clears it back to false.
		case EnumForSelectedServices.Gas:
			if(_isVideoAdd){
				scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSyntheticGas=true;
			}else{
				scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSyntheticGas=false;
			}
			break;
		// Nitrous has no case here, so buying nitrous leaves every synthetic flag as it was.
		case EnumForSelectedServices.EngineOil:
			if(_isVideoAdd){
				scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSyntheticEngineOil=true;
			}else{
				scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSyntheticEngineOil=false;
			}	
			break;
		case EnumForSelectedServices.GearOil:
			if(_isVideoAdd){
				scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSyntheticGearOil=true;
			}else{
				scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetSyntheticGearOil=false;
			}	
			break;
		}
	}

	//this method updates the visual components of the oil and gasoline on the UI
	public void UpdateCarOilGasInfoUI(){

		//this switch statement determines the item and displays and input on the UI
		switch(_value){
		// Bars and toggles are shown full, while the car gets the raw lifespan value; the two are
		// not scaled against each other here.
		case EnumForSelectedServices.Gas:
			scriptUI.Instance.GetGasScrollBar.size = 1;
			scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetGasValue=_lifeSpan;
			break;
		case EnumForSelectedServices.Nitrous:
			scriptUI.Instance.GetNitousScrollBar.size = 1;
			scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetNitrousValue=_lifeSpan;

			break;
		// The oil entries store an int lifespan into properties named as toggles, while the
		// on-screen toggle is simply switched on.
		case EnumForSelectedServices.EngineOil:
			scriptUI.Instance.GetEngineOilToggle.isOn = true;
			scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetEngineOilToggle = _lifeSpan;

			break;
		case EnumForSelectedServices.GearOil:
			scriptUI.Instance.GetGearOilToggle.isOn = true;
			scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetGearOilToggle = _lifeSpan;

			break;
		}
	}

	//this method returns the service item when needed
	public EnumForSelectedServices GetServiceItemEnum{
		get{
			return _value;
		}
	}
}
