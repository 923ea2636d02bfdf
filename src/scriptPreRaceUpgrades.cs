/*
 * Keeps the bought/not-bought flags for pre-race items in a serializable wrapper and links them to
 * coins, button sprites and saving. A purchase checks the coin balance, charges a flat cost, shows
 * the item's bought sprite, sets its flag and saves through scriptJsonDataHandler. UIUpdate
 * redraws bought sprites from loaded flags, and ResetPurchasedSprites clears the first three items
 * and saves again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PreRaceItemsPurchase
{
    [SerializeField]
    bool[] _purchasedItemsBool;

    public bool[] GetPreRacePurchasedItems
    {
        get
        {
            return _purchasedItemsBool;
        }
        set
        {
            _purchasedItemsBool = value;
        }
    }
}

public class scriptPreRaceUpgrades : MonoSingleton<scriptPreRaceUpgrades> {
    [SerializeField]
    PreRaceItemsPurchase _prData;
    [SerializeField]
    int _costPerItem;

    private void Awake()
    {
        Instance = this;
    }

    #region UpgradePreRace
    public void PurchasePreRaceItem(int number)
    {
        // A balance exactly equal to the cost is enough. Otherwise nothing is charged or flagged,
        // and the coin notice panel opens instead.
        if(scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin >= _costPerItem)
        {
            scriptCoinSystem.Instance.DecreaseCoins(_costPerItem);
            // Bought sprites sit three places after the item's normal sprite, so item 1 shows
            // sprite 4.
            scriptUI.Instance.PreRaceItemButtons[number].GetComponent<Image>().sprite = scriptUI.Instance.PreRaceItemSprites[number + 3];
            _prData.GetPreRacePurchasedItems[number] = true;
            scriptJsonDataHandler.Instance.SavePreRacePurchasedItemData();
        }
        else
        {
            scriptUI.Instance.GetCoinNotificationPanel.gameObject.SetActive(true);
        }
    }

    public PreRaceItemsPurchase GetPrePurchaseRaceItemReference
    {
        get
        {
            return _prData;
        }
        set
        {
            _prData = value;
        }
    }

    #endregion
    #region UIUpdate
    public void UIUpdate(bool[] purchasedItems)
    {

        for (int a = 0; a < purchasedItems.Length; a++)
        {
            if (purchasedItems[a])
            {
                scriptUI.Instance.PreRaceItemButtons[a].GetComponent<Image>().sprite = scriptUI.Instance.PreRaceItemSprites[a + 3];

            }
        }
    }

    /// <summary>
    /// Handles only items 0 to 2: it restores their normal sprites and clears their flags before
    /// saving, so the flag array must hold at least three entries.
    /// </summary>
    public void ResetPurchasedSprites()
    {
        scriptUI.Instance.PreRaceItemButtons[0].GetComponent<Image>().sprite = scriptUI.Instance.PreRaceItemSprites[0];
        scriptUI.Instance.PreRaceItemButtons[1].GetComponent<Image>().sprite = scriptUI.Instance.PreRaceItemSprites[1];
        scriptUI.Instance.PreRaceItemButtons[2].GetComponent<Image>().sprite = scriptUI.Instance.PreRaceItemSprites[2];
        _prData.GetPreRacePurchasedItems[0] = false;
        _prData.GetPreRacePurchasedItems[1] = false;
        _prData.GetPreRacePurchasedItems[2] = false;

        scriptJsonDataHandler.Instance.SavePreRacePurchasedItemData();

    }
    #endregion
}
