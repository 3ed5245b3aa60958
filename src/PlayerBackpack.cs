using UnityEngine;

/// <summary>
/// Backpack panel, toggled with I and opened with the shop.
/// </summary>
public class PlayerBackpack : UIPanel<PlayerBackpack>
{
    /// <summary>
    /// Called by GameManager.SetActivity whenever the forms are reset, so it must not call
    /// SetActivity itself.
    /// </summary>
    public void SetFalse()
    {
        // 隐藏提示框
        InventoryPopups.Instance.transform.localPosition = GameDefine.hidePoint;
        EquipPopups.Instance.transform.localPosition = GameDefine.hidePoint;
    }
}
