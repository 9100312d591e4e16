/*
 * Serializable record for one purchasable item, with per-platform store ids and consumable and
 * subscription flags.
 */
using UnityEngine;

[System.Serializable]
public class BuyItemData
{
    public EBuyItemType buyItemType;
    public string ingameID;
    public string androidId;
    public string iosId;
    public bool isConsumable;
    public bool isSubscription;

    public string description;

    /// <summary>
    /// Returns androidId on every platform; iosId is not read here.
    /// </summary>
    public string CurrentStoreId => androidId;
}
