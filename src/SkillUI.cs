using UnityEngine;

/// <summary>
/// Skill trainer panel, opened at the Skill trigger.
/// </summary>
public class SkillUI : UIPanel<SkillUI>
{
}
