/*
 * The popup starts off screen and is filled through SetValue. Showing and hiding it is done by
 * moving its localPosition, as PlayerBackpack.SetFalse does.
 */
using UnityEngine;

/// <summary>
/// Hover popup for equipment, with its bonuses. Hidden by standing at GameDefine.hidePoint.
/// </summary>
public class EquipPopups : MonoBehaviour
{
    /// <summary>
    /// This is set in Awake, so Instance is null until the popup object exists.
    /// </summary>
    private static EquipPopups _Instance;

    public static EquipPopups Instance
    {
        get
        {
            return _Instance;
        }
    }

    private UILabel name_label;
    private UILabel price_label;

    // 装备加成
    private UILabel hp_label;
    private UILabel attack_label;
    private UILabel defense_label;

    private void Awake()
    {
        _Instance = this;

        // These lookups need children named Name, Price, Hp, Attack and Defense, each with a
        // UILabel, already present when Awake runs.
        name_label = transform.Find("Name").GetComponent<UILabel>();
        price_label = transform.Find("Price").GetComponent<UILabel>();
        hp_label = transform.Find("Hp").GetComponent<UILabel>();
        attack_label = transform.Find("Attack").GetComponent<UILabel>();
        defense_label = transform.Find("Defense").GetComponent<UILabel>();

        // 开始时放在屏幕外
        transform.localPosition = GameDefine.hidePoint;
    }

    // 根据传入的inventory 显示提示框内容
    public void SetValue(Inventory inventory)
    {
        name_label.text = inventory.Name;
        // The price is shown with "￥" appended, for example 500 becomes "500￥".
        price_label.text = inventory.Price + "￥";
        hp_label.text = "" + inventory.Hp;
        attack_label.text = "" + inventory.Attack;
        defense_label.text = "" + inventory.Defense;
    }
}
