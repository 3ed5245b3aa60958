/*
 * Shows one shop row. SetInventory fills its name, price and icon, and the buy button takes coins
 * only after the backpack accepts the item. Hover handlers show a tooltip near the mouse or move
 * it to a hidden point. Equipment uses the EquipPopups tooltip and every other type uses
 * InventoryPopups. Both tooltips are looked up lazily through their singletons and are moved, not
 * toggled.
 */
using UnityEngine;

public class ShopItemUI : MonoBehaviour
{
    private Inventory inventory;
    private UIButton buy;
    private UILabel name;
    private UILabel price;
    private UISprite icon;

    private Transform inventoryPopupsTrans;
    /// <summary>
    /// Cached on first use, so the popup singleton only has to exist by the first hover, not when
    /// this row wakes.
    /// </summary>
    private Transform InventoryPopupsTrans
    {
        get
        {
            if (inventoryPopupsTrans == null)
            {
                inventoryPopupsTrans = InventoryPopups.Instance.transform;
            }
            return inventoryPopupsTrans;
        }
    }
    private Transform equipPopupsTrans;
    private Transform EquipPopupsTrans
    {
        get
        {
            if (equipPopupsTrans == null)
            {
                equipPopupsTrans = EquipPopups.Instance.transform;
            }
            return equipPopupsTrans;
        }
    }

    private void Awake()
    {
        buy = transform.Find("Buy").GetComponent<UIButton>();
        name = transform.Find("Name").GetComponent<UILabel>();
        price = transform.Find("PriceSprite/PriceValue").GetComponent<UILabel>();
        icon = transform.Find("Icon").GetComponent<UISprite>();
    }

    private void Start()
    {
        // NGUI resolves the handler by its name string, so renaming OnBuyClick leaves the button
        // calling nothing.
        buy.onClick.Add(new EventDelegate(this, "OnBuyClick"));
    }
    // 根据传入的inventory 初始化价格  图片  和名称  
    public void SetInventory(Inventory inventory)
    {
        // Must run before the row is hovered or clicked, since every handler reads this field.
        this.inventory = inventory;
        name.text = inventory.Name;
        price.text = inventory.Price + "￥";
        icon.spriteName = inventory.Icon;
    }

    // 购买按钮的方法
    private void OnBuyClick()
    {
        //检测是否可以购买
        if (inventory.Price > PlayerInfo.Instance.Coin)
        {
            // A price equal to Coin is allowed; e.g. 500 coins buy a 500 item and leave 0.
            UIController.Instance.PlayHit();
            return;
        }
        //调用给玩家背包添加物品的方法
        if (InventoryManager.Instance.AddInventoryItem(inventory))
        {
            //事后花钱
            PlayerInfo.Instance.Coin -= inventory.Price;
        }
    }


    public void OnHoverOver()
    {
        //显示提示框
        ShowPopups();
    }

    public void OnHoverOut()
    {

        // Branches the same way as ShowPopups, so the tooltip that was shown is the one moved
        // away.
        if(inventory.InventoryType == InventoryType.Equiment)
        {
            EquipPopupsTrans.localPosition = GameDefine.hidePoint;
            return;
        }
        //隐藏提示框
        InventoryPopupsTrans.localPosition = GameDefine.hidePoint;
    }

    public void ShowPopups()
    {
        Vector3 mousePosition = Input.mousePosition;
        // Screen pixels are scaled by the GameDefine factors before the offset is subtracted; e.g.
        // x 800 with a factor of 0.5 gives 400.
        mousePosition.x = mousePosition.x * GameDefine.xFactor;
        mousePosition.y = mousePosition.y * GameDefine.yFactor;

        //设置与物品的类别关系  根据物品的类型  显示不同的提示框
        if (inventory.InventoryType == InventoryType.Equiment)
        {
            // Data is set before the move, so the tooltip appears already showing this row's item.
            EquipPopups.Instance.SetValue(inventory);
            EquipPopupsTrans.localPosition = mousePosition - new Vector3(GameDefine.x, GameDefine.y, 0);
        }
        else
        {
            InventoryPopups.Instance.SetValue(inventory);
            InventoryPopupsTrans.localPosition = mousePosition - new Vector3(GameDefine.x, GameDefine.y, 0);
        }

    }
}
