/// <summary>
/// 玩家信息变化的类型, PlayerInfo.InfoChange 传出
/// </summary>
public enum InfoState
{
    All,
    Hp,
    FullHp,
    Mp,
    FullMp,
    Level,
    Exp,
    Attack,
    Defense,
    Power,
    Coin,
    Equip
}
