using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sends in-app purchases to the store. A paid purchase grants what was bought, by product id: a
/// coin pack's coins (the number in its id), the in-app car held in IAP_Vehicle, or the level of
/// UpgradeItem whose code is UpgradeItemIAPCODE. An unpaid answer grants nothing.
/// </summary>
public class IAPManager : MonoSingleton<IAPManager>
{
	public Transform IAP_Vehicle { get; set; }
	public scriptUpgradeItemInfo UpgradeItem { get; set; }
	public string UpgradeItemIAPCODE { get; set; }

	void Awake()
	{
		Instance = this;
	}

	public void PurchaseProduct(string productId)
	{
		Store.Purchase(productId, OnPurchaseAnswered);
	}

	void OnPurchaseAnswered(string productId, bool paid)
	{
		if (!paid)
			return;
		if (productId.EndsWith("points"))
		{
			string coins = productId.Substring(productId.LastIndexOf('.') + 1).Replace("points", "");
			scriptCoinSystem.Instance.IncreaseCoin(float.Parse(coins, System.Globalization.CultureInfo.InvariantCulture));
		}
		else if (IAP_Vehicle != null && productId == IAP_Vehicle.GetComponent<scriptVehicleInfo>().IAP_Code)
		{
			IAP_Vehicle.GetComponent<scriptVehicleInfo>().PurchasedWithIAP();
		}
		else if (UpgradeItem != null && productId == UpgradeItemIAPCODE)
		{
			scriptVehicleInfo selectedCar = scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleInfo>();
			if (selectedCar.IAP_NitrousCodeT.IAP_Code == productId)
				selectedCar.UpdateNitroIAP(true);
			else if (selectedCar.IAP_TransmissionCodeT.IAP_Code == productId)
				selectedCar.UpdateTransIAP(true);
			else if (selectedCar.IAP_TiresCodeT.IAP_Code == productId)
				selectedCar.UpdateTireIAP(true);
			UpgradeItem.PurchaseWithIAP();
			// Saved as UpgradeButton saves a level bought with coins.
			scriptJsonDataHandler.Instance.JsonUpdateCarData();
		}
	}
}
