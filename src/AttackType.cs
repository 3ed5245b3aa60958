/// <summary>
/// 攻击类型, 每种对应一个攻击范围
/// </summary>
public enum AttackType
{
    Forward,
    VerticalUp,
    VerticalDown,
    Skill1,
    Skill2Up,
    Skill2Down,
    Skill3_1,
    Skill3_2,
    Skill3_3,
    Skill3_4
}
