using UnityEngine;

/// <summary>
/// Equipment panel, toggled with U.
/// </summary>
public class PlayerEquipment : UIPanel<PlayerEquipment>
{
}
