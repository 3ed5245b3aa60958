/*
 * Serves as the single shared store of the player's stats and eight equipment slots, reached
 * through Instance. Listeners subscribe to InfoChange and receive an InfoState naming which value
 * moved. One Init overload builds stats from level-based formulas and the other copies them from a
 * saved PlayerInfo; both then take the dressed items from InventoryItemList. Slot setters subtract
 * the bonuses of the item recorded in the matching s_ field, add the new item's, then record it,
 * so changing a slot swaps bonuses instead of stacking them.
 */
using UnityEngine;

/// <summary>
/// Player stats and equipment. Every property setter raises InfoChange, while Init writes backing
/// fields directly and raises only the dressed items' bonus changes.
/// </summary>
[System.Serializable]
public class PlayerInfo
{

    // 委托类型
    public delegate void PlayerInfoChange(InfoState state);

    // 委托类型变量（空委托起步，没有订阅者时也能调用）
    public event PlayerInfoChange InfoChange = delegate { };

    //快捷访问
    private static PlayerInfo _Instance;

    /// <summary>
    /// Created on first read and with no setter, so every reader sees the same object and the same
    /// InfoChange subscribers.
    /// </summary>
    public static PlayerInfo Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new PlayerInfo();
            }

            return _Instance;
        }
    }

    // 注释: 如果为玩家第一次创建账号
    // 1：装备数据通过写死 直接创建
    // 2：玩家信息数据 通过写死 属性值
    // 注释： 如果为玩家读取文件，则通过文件中保存的数据传递来实现数据初始化
    public void Init()
    {
        // Clears the slot and s_ fields. CheckEquipType then fills them for each dressed item.
        ResetEquipment();

        _level = 9;
        _attack = 5;
        _defense = 2;

        // At level 9 this is 100 + 8 * 20 = 260; MP below uses the same step from 80, giving 240.
        _fullHp = 100 + (_level - 1) * 20;
        _hp = _fullHp;

        _fullMp = 80 + (_level - 1) * 20;
        _mp = _fullMp;

        _coin = 10000;

        _exp = 0;
        // At level 9 this is 100 + 8 * 50 = 500, the same formula the Exp setter applies after
        // each level-up.
        _fullExp = 100 + (_level - 1) * 50;

        // Same formula as in PutOnEquip; here 260 + 50 + 16 + 240 + 900 = 1466 before any
        // equipment.
        _power = _fullHp + 10 * _attack + 8 * _defense + _fullMp + 100 * _level;

        // The hard-coded stats hold no equipment, so the dressed items' bonuses are added here.
        InitEquipID();
        // InitEquipID only fills the slot fields, so each slot is passed to PutOnEquip to add its
        // bonuses; empty slots are null and skipped. These calls go through the public setters, so
        // they raise events and recompute Power.
        foreach (InventoryItem it in new InventoryItem[] { helmet, weapon, armor, shoe, wing, bracelet, ring, necklace })
        {
            PutOnEquip(it);
        }
    }

    //初始化
    public void Init(PlayerInfo player)
    {
        // Unlike the parameterless overload, no equipment bonuses are added after InitEquipID, so
        // the copied FullHp, Attack, Defense and Power are used as they are.
        ResetEquipment();

        _level = player.Level;

        _attack = player.Attack;

        _defense = player.Defense;

        _fullHp = player.FullHp;
        _hp = player.Hp;

        _fullMp = player.FullMp;
        _mp = player.Mp;

        _coin = player.Coin;

        _exp = player.Exp;
        _fullExp = player.FullExp;

        _power =player.Power;
        
        // Fills both the slot fields and the s_ fields, so a later slot change subtracts the
        // bonuses of the item that was loaded.
        InitEquipID();
    }
    //绑定等级
    //PlayerInfo中处理 等级 血蓝 背包 装备 
    [SerializeField]
    private int _attack;
    [SerializeField]
    private int _defense;
    [SerializeField]
    private int _hp;
    [SerializeField]
    private int _fullHp;
    [SerializeField]
    private int _mp;
    [SerializeField]
    private int _fullMp;
    [SerializeField]
    private int _coin;
    [SerializeField]
    private int _exp;
    [SerializeField]
    private int _fullExp;
    [SerializeField]
    private int _level;
    [SerializeField]
    private int _power;

    // 获取属性
    public int Attack
    {
        get
        {
            return _attack;
        }
        set
        {
            _attack = value;
            // Raised after the write, so handlers read the new value through the getter.
            InfoChange(InfoState.Attack);
        }

    }

    // 获取属性
    public int Defense
    {
        get
        {
            return _defense;
        }
        set
        {
            _defense = value;
            InfoChange(InfoState.Defense);
        }

    }

    // 获取属性
    public int Hp
    {
        get
        {
            return _hp;
        }
        set
        {
            _hp = value;
            // Kept within 0..FullHp; with FullHp 260, setting 300 stores 260 and setting -15
            // stores 0.
            if (_hp > _fullHp)
            {
                _hp = _fullHp;
            }
            else if (_hp <= 0)
            {
                _hp = 0;
            }
            InfoChange(InfoState.Hp);
        }
    }

    // 获取属性
    public int FullHp
    {
        get
        {
            return _fullHp;
        }
        set
        {
            _fullHp = value;

            // Lowering the cap pulls Hp down with it, but only a FullHp event is raised, so views
            // that draw Hp must also react to FullHp.
            if (_fullHp < _hp)
            {
                _hp = _fullHp;
            }

            InfoChange(InfoState.FullHp);
        }
    }

    // 获取属性
    public int Mp
    {
        get
        {
            return _mp;
        }
        set
        {
            _mp = value;
            // Only the upper bound is applied here; there is no floor at 0 as in the Hp setter.
            if (_mp > _fullMp)
            {
                _mp = _fullMp;
            }
            InfoChange(InfoState.Mp);
        }
    }

    // 获取属性
    public int FullMp
    {
        get
        {
            return _fullMp;
        }
        set
        {
            _fullMp = value;
            // Unlike the FullHp setter, lowering this cap leaves Mp as it is.
            InfoChange(InfoState.FullMp);
        }
    }

    // 获取属性
    public int Coin
    {
        get
        {
            return _coin;
        }
        set
        {
            _coin = value;
            InfoChange(InfoState.Coin);
        }

    }

    // 获取属性
    public int Exp
    {
        get
        {
            return _exp;
        }
        set
        {
            _exp = value;

            // Carries overflow across several levels: at level 9 (FullExp 500), setting 1200
            // leaves 700 at level 10 (FullExp 550), then 150 at level 11 (FullExp 600). Exp
            // exactly equal to FullExp does not level up.
            while (_exp > _fullExp)
            {
                _exp = _exp - _fullExp;
                // Goes through the Level setter, so each level gained adds 20 to HP and MP values
                // and raises their events before the Exp event.
                Level++;
                _fullExp = 100 + (_level - 1) * 50;
            }
            InfoChange(InfoState.Exp);
        }
    }

    // 获取属性
    public int FullExp
    {
        get
        {
            return _fullExp;
        }
        set
        {
            // Raises no event, so views only show the new value on their next Exp or All refresh.
            _fullExp = value;

        }
    }

    // 获取属性
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
            // Adds one fixed +20 whatever the size of the change. Hp and Mp are raised before
            // their caps, so each setter clamps against the old cap: at full health 260/260 this
            // yields 260/280.
            Hp += 20;
            FullHp += 20;
            Mp += 20;
            FullMp += 20;

            InfoChange(InfoState.Level);
        }
    }

    // 获取属性
    public int Power
    {
        get
        {
            return _power;
        }
        set
        {
            _power = value;
            InfoChange(InfoState.Power);
        }
    }

    public InventoryItem Helmet
    {
        get
        {
            return helmet;
        }
        set
        {
            // Removes the bonuses of the item recorded in s_helmet, then adds the new one; a null
            // on either side is skipped by the helpers. The other seven slot setters follow the
            // same order.
            PutOffEquip(s_helmet);

            helmet = value;
            PutOnEquip(helmet);

            // Recorded after PutOnEquip, so the next swap removes exactly this item's bonuses.
            s_helmet = helmet;
        }
    }

    public InventoryItem Weapon
    {
        get { return weapon; }
        set
        {
            PutOffEquip(s_weapon);

            weapon = value;
            PutOnEquip(weapon);

            s_weapon = weapon;
        }
    }

    public InventoryItem Armor
    {
        get { return armor; }
        set
        {
            PutOffEquip(s_armor);

            armor = value;
            PutOnEquip(armor);

            s_armor = armor;
        }
    }


    public InventoryItem Wing
    {
        get { return wing; }
        set
        {
            PutOffEquip(s_wing);

            wing = value;
            PutOnEquip(wing);

            s_wing = wing;
        }
    }

    public InventoryItem Ring
    {
        get { return ring; }
        set
        {
            PutOffEquip(s_ring);

            ring = value;
            PutOnEquip(ring);

            s_ring = ring;
        }
    }

    public InventoryItem Bracelet
    {
        get { return bracelet; }
        set
        {
            PutOffEquip(s_bracelet);

            bracelet = value;
            PutOnEquip(bracelet);

            s_bracelet = bracelet;
        }
    }

    public InventoryItem Necklace
    {
        get { return necklace; }
        set
        {
            PutOffEquip(s_necklace);

            necklace = value;
            PutOnEquip(necklace);

            s_necklace = necklace;
        }
    }



    public InventoryItem Shoe
    {
        get
        {
            return shoe;
        }
        set
        {
            PutOffEquip(s_shoe);


            shoe = value;
            PutOnEquip(shoe);
            s_shoe = shoe;
        }
    }

    private InventoryItem s_helmet;
    private InventoryItem s_weapon;
    private InventoryItem s_armor;
    private InventoryItem s_wing;
    private InventoryItem s_ring;
    private InventoryItem s_shoe;
    private InventoryItem s_bracelet;
    private InventoryItem s_necklace;

    //增加装备后的加成
    private void PutOnEquip(InventoryItem it)
    {
        // An empty slot adds nothing and raises no Equip event.
        if (it == null)
        {
            return;
        }

        //根据装备   对角色的属性加成
        FullHp += it.Inventory.Hp;
        // Each add goes through a setter, so listeners get FullHp, Attack and Defense events, then
        // Power, then Equip.
        Attack += it.Inventory.Attack;
        Defense += it.Inventory.Defense;

        //战斗力计算
        Power = FullHp + 10 * Attack + 8 * Defense + FullMp + 100 * Level;

        //委托调用
        InfoChange(InfoState.Equip);
    }
    //脱离装备后的属性加成
    private void PutOffEquip(InventoryItem it)
    {
        if (it == null)
        {
            return;
        }

        // 根据装备   对角色属性加成
        FullHp -= it.Inventory.Hp;
        // Mirror of PutOnEquip; through the FullHp setter, removing an HP bonus can also lower
        // current Hp.
        Attack -= it.Inventory.Attack;
        Defense -= it.Inventory.Defense;

        //战斗力计算
        Power = FullHp + 10 * Attack + 8 * Defense + FullMp + 100 * Level;


        //委托调用
        InfoChange(InfoState.Equip);
    }

    // 根据传入的InventoryItem  检测装备的类型且保持相应的引用
    private void CheckEquipType(InventoryItem it)
    {
        // Only the eight listed types are placed. A dressed item of any other type is ignored, and
        // a second dressed item of the same type replaces the first.
        if (it.Inventory.EquipType == EquipType.Helmet)
        {
            helmet = it;
            // Both fields are set directly, without PutOnEquip, so no stats change and no events
            // fire here.
            s_helmet = it;
        }
        else if (it.Inventory.EquipType == EquipType.Weapon)
        {
            weapon = it;
            s_weapon = it;
        }
        else if (it.Inventory.EquipType == EquipType.Armor)
        {
            armor = it;
            s_armor = it;
        }
        else if (it.Inventory.EquipType == EquipType.Shoe)
        {
            shoe = it;
            s_shoe = it;
        }
        else if (it.Inventory.EquipType == EquipType.Wing)
        {
            wing = it;
            s_wing = it;
        }
        else if (it.Inventory.EquipType == EquipType.Bracelet)
        {
            bracelet = it;
            s_bracelet = it;
        }
        else if (it.Inventory.EquipType == EquipType.Ring)
        {
            ring = it;
            s_ring = it;
        }
        else if (it.Inventory.EquipType == EquipType.Necklace)
        {
            necklace = it;
            s_necklace = it;
        }

    }


    //对装备进行初始化
    private void ResetEquipment()
    {
        // Runs before InitEquipID, so a slot whose item is no longer dressed ends up null instead
        // of keeping its old reference.
        helmet = null;
        weapon = null;
        armor = null;
        shoe = null;
        wing = null;
        bracelet = null;
        ring = null;
        necklace = null;

        s_helmet = null;
        s_weapon = null;
        s_armor = null;
        s_shoe = null;
        s_wing = null;
        s_bracelet = null;
        s_ring = null;
        s_necklace = null;

    }
    private void InitEquipID()
    {
        // Only items flagged IsDressed are placed, and the list order decides which one wins when
        // two share a type.
        foreach (InventoryItem currentInventoryItem in InventoryItemList.Instance.inventoryItemList)
        {
            if (currentInventoryItem.IsDressed)
            {
                CheckEquipType(currentInventoryItem);
            }
        }
    }

    private InventoryItem helmet;
    private InventoryItem weapon;
    private InventoryItem armor;
    private InventoryItem wing;
    private InventoryItem ring;
    private InventoryItem shoe;
    private InventoryItem bracelet;
    private InventoryItem necklace;



}
