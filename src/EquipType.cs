/// <summary>
/// 装备类型, 每种对应一个装备栏
/// </summary>
public enum EquipType
{
    Helmet,
    Weapon,
    Armor,
    Shoe,
    Wing,
    Bracelet,
    Ring,
    Necklace
}
