using UnityEngine;

/// <summary>
/// System panel, opened with Escape in City.
/// </summary>
public class SystemPanel : UIPanel<SystemPanel>
{
}
