using System;
using UnityEngine;

/// <summary>
/// One backpack slot: the item and whether it is worn.
/// </summary>
[Serializable]
public class InventoryItem
{
    [SerializeField]
    private Inventory inventory;
    [SerializeField]
    // 是否已穿戴
    private bool isDressed;

    public Inventory Inventory
    {
        get
        {
            return inventory;
        }

        set
        {
            inventory = value;
        }
    }

    public bool IsDressed
    {
        get
        {
            return isDressed;
        }

        set
        {
            isDressed = value;
        }
    }
}
