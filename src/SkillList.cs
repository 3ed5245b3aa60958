using System;
using System.Collections.Generic;

/// <summary>
/// The hero's skills, saved by GameManager to Skill.Json.
/// </summary>
[Serializable]
public class SkillList
{
    private static SkillList _Instance;

    public static SkillList Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new SkillList();
            }

            return _Instance;
        }
    }

    // 所有技能
    public List<Skill> skillList = new List<Skill>();
}
