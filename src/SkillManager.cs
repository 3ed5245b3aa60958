/*
 * Awake sets the instance and asks GameManager to load the saved skills. InitSkill() builds the
 * three default skills, stores them in SkillList and passes them on through InitSkill(List).
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能管理类. Loads the skills in Awake and hands them to PlayerAttack.
/// </summary>
public class SkillManager : MonoBehaviour
{
    private static SkillManager _Instance;

    public static SkillManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    /// <summary>
    /// In GameScene the Player and its PlayerAttack are built before SkillManager, so the handover
    /// in InitSkill has a target.
    /// </summary>
    private void Awake()
    {
        _Instance = this;
        // 读取技能数据 没有存档时调用InitSkill
        GameManager.Instance.ReadSkill();
    }

    /// <summary>
    /// 默认技能 写死
    /// </summary>
    public void InitSkill()
    {
        List<Skill> skills = new List<Skill>();
        skills.Add(new Skill { Id = 1, Name = "旋风斩", Icon = "Skill1", Level = 1, ColdTime = 3, Damage = 30, LevelLimit = 1, MpUse = 10, Des = "向前冲刺 斩击周围的敌人", IsLearn = true });
        skills.Add(new Skill { Id = 2, Name = "冰火斩", Icon = "Skill2", Level = 1, ColdTime = 5, Damage = 20, LevelLimit = 3, MpUse = 20, Des = "冰刃上挑 烈火下劈", IsLearn = true });
        skills.Add(new Skill { Id = 3, Name = "连环斩", Icon = "Skill3", Level = 1, ColdTime = 8, Damage = 40, LevelLimit = 5, MpUse = 30, Des = "连续四次攻击周围的敌人", IsLearn = true });
        SkillList.Instance.skillList = skills;

        // The defaults go through the same handover as loaded skills.
        InitSkill(SkillList.Instance.skillList);
    }

    /// <summary>
    /// 把技能交给PlayerAttack
    /// </summary>
    public void InitSkill(List<Skill> skills)
    {
        // List order decides the slot: indexes 0, 1 and 2 become Skill1, Skill2 and Skill3. A list
        // with fewer than three skills throws.
        PlayerAttack.Instance.Skill1 = skills[0];
        PlayerAttack.Instance.Skill2 = skills[1];
        PlayerAttack.Instance.Skill3 = skills[2];
    }
}
