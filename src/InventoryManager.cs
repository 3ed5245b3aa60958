/*
 * A lazily created singleton that fills inventoryDict with a fixed catalogue in its constructor.
 * AddInventoryItem appends undressed items to InventoryItemList's backpack until capacity is
 * reached.
 */
using System.Collections.Generic;

/// <summary>
/// 物品管理类. Holds the shop's catalogue and puts bought items into the backpack.
/// </summary>
public class InventoryManager
{
    private static InventoryManager _Instance;

    public static InventoryManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new InventoryManager();
            }
            return _Instance;
        }
    }

    // 背包容量
    private const int capacity = 20;

    // 所有物品 按id存放
    public Dictionary<int, Inventory> inventoryDict = new Dictionary<int, Inventory>();

    /// <summary>
    /// Dictionary.Add throws on a repeated id, so each id in the catalogue must be unique.
    /// </summary>
    public InventoryManager()
    {
        // 物品数据 写死
        inventoryDict.Add(1001, new Inventory { Id = 1001, Name = "铁头盔", Icon = "Helmet", InventoryType = InventoryType.Equiment, EquipType = EquipType.Helmet, Price = 500, Hp = 50, Defense = 5 });
        inventoryDict.Add(1002, new Inventory { Id = 1002, Name = "屠龙刀", Icon = "Weapon", InventoryType = InventoryType.Equiment, EquipType = EquipType.Weapon, Price = 12000, Attack = 50 });
        inventoryDict.Add(1003, new Inventory { Id = 1003, Name = "皮甲", Icon = "Armor", InventoryType = InventoryType.Equiment, EquipType = EquipType.Armor, Price = 800, Hp = 80, Defense = 10 });
        inventoryDict.Add(1004, new Inventory { Id = 1004, Name = "布鞋", Icon = "Shoe", InventoryType = InventoryType.Equiment, EquipType = EquipType.Shoe, Price = 300, Hp = 20, Defense = 2 });
        // The potion is of type Drug and carries only Hp.
        inventoryDict.Add(1005, new Inventory { Id = 1005, Name = "红药水", Icon = "Potion", InventoryType = InventoryType.Drug, Price = 50, Hp = 100 });
    }

    /// <summary>
    /// 给玩家背包添加物品
    /// </summary>
    /// <returns>背包已满时返回false</returns>
    public bool AddInventoryItem(Inventory inventory)
    {
        // With 20 items already in the backpack, nothing is added and the method returns false.
        // The 20th item is still accepted.
        if (InventoryItemList.Instance.inventoryItemList.Count >= capacity)
        {
            return false;
        }

        // The item always starts as not worn.
        InventoryItem item = new InventoryItem();
        item.Inventory = inventory;
        item.IsDressed = false;
        InventoryItemList.Instance.inventoryItemList.Add(item);
        return true;
    }
}
