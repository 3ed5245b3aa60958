/// <summary>
/// 物品类型: 装备 或 药品
/// </summary>
public enum InventoryType
{
    Equiment,
    Drug
}
