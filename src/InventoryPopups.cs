using UnityEngine;

/// <summary>
/// Hover popup for items that are not equipment. Hidden by standing at GameDefine.hidePoint.
/// </summary>
public class InventoryPopups : MonoBehaviour
{
    private static InventoryPopups _Instance;

    public static InventoryPopups Instance
    {
        get
        {
            return _Instance;
        }
    }

    private UILabel name_label;
    private UILabel price_label;

    private void Awake()
    {
        _Instance = this;

        name_label = transform.Find("Name").GetComponent<UILabel>();
        price_label = transform.Find("Price").GetComponent<UILabel>();

        // 开始时放在屏幕外
        transform.localPosition = GameDefine.hidePoint;
    }

    // 根据传入的inventory 显示提示框内容
    public void SetValue(Inventory inventory)
    {
        name_label.text = inventory.Name;
        price_label.text = inventory.Price + "￥";
    }
}
