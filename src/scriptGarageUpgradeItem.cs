/*
 * Shows one garage upgrade item at a time and fills the shared upgrade-list panel. Each Show
 * method hides the item stored in scriptUI's GetCurrentlySelectedGarageItem. It then activates the
 * item at the given index from the engine, drivetrain or bolt-on list, or the single nitrous item,
 * and stores that item as the new current one. ShowListPanel writes the upgrade's name, cost text,
 * level toggles and level text.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptGarageUpgradeItem : MonoSingleton<scriptGarageUpgradeItem> 
{
	void Awake()
	{
		Instance = this;
	}

	public void ShowEngine(int value)
	{
		TurnOffPrevious();

		Image[] items = scriptUI.Instance.GetEngineItemsList;
		items[value].gameObject.SetActive(true);
		scriptUI.Instance.GetCurrentlySelectedGarageItem = items[value];
	}

	public void ShowDriveTrain(int value)
	{
		TurnOffPrevious();

		Image[] items = scriptUI.Instance.GetDriveTrainItemsList;
		items[value].gameObject.SetActive(true);
		scriptUI.Instance.GetCurrentlySelectedGarageItem = items[value];
	}

	public void ShowBoltsOns(int value)
	{
		TurnOffPrevious();

		Image[] items = scriptUI.Instance.GetBoltsOnsItemsList;
		items[value].gameObject.SetActive(true);
		scriptUI.Instance.GetCurrentlySelectedGarageItem = items[value];
	}

	public void Nitrous()
	{
		TurnOffPrevious();

		Image item = scriptUI.Instance.GetNitrousItemsList;
		item.gameObject.SetActive(true);
		scriptUI.Instance.GetCurrentlySelectedGarageItem = item;
	}

	/// <summary>
	/// Turns off the previous selected item.
	/// </summary>
	private void TurnOffPrevious()
	{
		if(scriptUI.Instance.GetCurrentlySelectedGarageItem != null)
			scriptUI.Instance.GetCurrentlySelectedGarageItem.gameObject.SetActive(false);
	}

	public void ShowListPanel(string name, float cost, bool isVirtualMoney , int currentLevel, int maxLevel)
	{
		scriptUI.Instance.GetUpgradeListPanel.gameObject.SetActive(true);
		scriptUI.Instance.GetGarageUpgradeNameText.text = name;

		// A maxed upgrade shows "upgraded" instead of a price; otherwise the "$ " prefix appears
		// only when isVirtualMoney is false.
		if(currentLevel >= maxLevel)
		{
			scriptUI.Instance.GetGarageUpgradeCostText.text = "upgraded";
		}
		else if(isVirtualMoney)
		{
			scriptUI.Instance.GetGarageUpgradeCostText.text = "Cost: " + cost;
		}
		else
		{
			scriptUI.Instance.GetGarageUpgradeCostText.text = "Cost: $ " + cost;
		}

		Toggle[] toggle = scriptUI.Instance.GetGarageUpgradeLevelToggle;

		// Five toggles are used and only the first maxLevel of them stay visible, so maxLevel 3
		// shows toggles 0 to 2.
		for (int i = 0; i < 5; i++) {
			if(i < maxLevel)
			{
				toggle[i].gameObject.SetActive(true);
			}else
			{
				toggle[i].gameObject.SetActive(false);
			}
		}

		// Toggles below currentLevel are switched on: currentLevel 2 of maxLevel 3 turns on
		// toggles 0 and 1 and turns off toggle 2.
		for (int i = 0; i < maxLevel; i++) 
		{
			if(i < currentLevel)
				toggle[i].isOn = true;
			else
				toggle[i].isOn = false;
		}

		scriptUI.Instance.GetGarageUpgradeLevelText.text = currentLevel + " / " + maxLevel;
	}
}
