using System;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// 課金管理
/// Starts purchases through the store. The result arrives later through
/// StoreEvents.OnMarketPurchase, where screens map the item ID back to its STORE_PRODUCT number
/// with CurrencyPackIdList.IndexOf. Lives on a persistent object from the logo scene on.
/// </summary>
public class StoreController : MonoBehaviour
{
    // The store object kept across scenes; a later copy removes itself.
    private static StoreController instance;

    // Product IDs in STORE_PRODUCT order, then the items the screens number themselves.
    private readonly List<string> currencyPackIdList = new List<string>
    {
        "sponser",              // STORE_PRODUCT.Sponser
        "facility_level_up",    // STORE_PRODUCT.FacilityLevelUp
        "lottery_ticket",       // 2: one lottery ticket (Scout)
        "seasoning"             // 3: the seasoning item (ExpExchange)
    };

    /// <summary>
    /// Product IDs; the index of an ID is its STORE_PRODUCT number.
    /// </summary>
    public List<string> CurrencyPackIdList
    {
        get { return currencyPackIdList; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Starts the purchase of product number index (STORE_PRODUCT).
    /// </summary>
    public void BuyItem(int index)
    {
        if (index < 0 || currencyPackIdList.Count <= index)
        {
            throw new ArgumentOutOfRangeException("index", index, "no product with this number");
        }
        SoomlaStore.BuyMarketItem(currencyPackIdList[index], string.Empty);
    }
}
