/*
 * This is a lazily created singleton holding the backpack's items.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The backpack, saved by GameManager to Inventory.Json.
/// </summary>
[Serializable]
public class InventoryItemList
{
    private static InventoryItemList _Instance;

    public static InventoryItemList Instance
    {
        get
        {
            // The first access creates an empty list.
            if (_Instance == null)
            {
                _Instance = new InventoryItemList();
            }

            return _Instance;
        }
    }

    // 背包中的物品
    public List<InventoryItem> inventoryItemList = new List<InventoryItem>();
}
