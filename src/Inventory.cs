/*
 * The fields are private and marked SerializeField so Unity's serializer includes them, and each
 * is exposed through a plain get/set property. Items are built with object initializers in
 * InventoryManager.
 */
using System;
using UnityEngine;

/// <summary>
/// Plain serializable item data in Skill's style. The id keys InventoryManager.inventoryDict.
/// </summary>
[Serializable]
public class Inventory
{
    [SerializeField]
    private int id;
    [SerializeField]
    private string name;
    [SerializeField]
    // 图标
    private string icon;
    /// <summary>
    /// Fields left out of an initializer keep their defaults: 0 for the numbers, and the first
    /// member for the enums.
    /// </summary>
    [SerializeField]
    // 物品类型
    private InventoryType inventoryType;
    /// <summary>
    /// For a Drug item, EquipType is never set and therefore reads as Helmet, the enum's first
    /// member.
    /// </summary>
    [SerializeField]
    // 装备类型
    private EquipType equipType;
    [SerializeField]
    // 价格
    private int price;
    /// <summary>
    /// A Drug item also uses Hp, as the potion in InventoryManager does with 100.
    /// </summary>
    [SerializeField]
    // 装备加成
    private int hp;
    [SerializeField]
    private int attack;
    [SerializeField]
    private int defense;

    public int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    public string Icon
    {
        get
        {
            return icon;
        }

        set
        {
            icon = value;
        }
    }

    public InventoryType InventoryType
    {
        get
        {
            return inventoryType;
        }

        set
        {
            inventoryType = value;
        }
    }

    public EquipType EquipType
    {
        get
        {
            return equipType;
        }

        set
        {
            equipType = value;
        }
    }

    public int Price
    {
        get
        {
            return price;
        }

        set
        {
            price = value;
        }
    }

    public int Hp
    {
        get
        {
            return hp;
        }

        set
        {
            hp = value;
        }
    }

    public int Attack
    {
        get
        {
            return attack;
        }

        set
        {
            attack = value;
        }
    }

    public int Defense
    {
        get
        {
            return defense;
        }

        set
        {
            defense = value;
        }
    }
}
