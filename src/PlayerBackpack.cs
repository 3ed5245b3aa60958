using UnityEngine;

/// <summary>
/// Backpack panel, toggled with I and opened with the shop. It shows the coin and one line per
/// backpack item, kept current through PlayerInfo.InfoChange.
/// </summary>
public class PlayerBackpack : UIPanel<PlayerBackpack>
{
    // 金币和物品列表文字
    private UILabel coin;
    private UILabel content;

    private PlayerInfo info;

    protected override void Awake()
    {
        base.Awake();

        coin = transform.Find("Coin").GetComponent<UILabel>();
        content = transform.Find("Content").GetComponent<UILabel>();
    }

    protected override void Start()
    {
        info = PlayerInfo.Instance;
        info.InfoChange += PlayerInfoChange;

        // 隐藏前先填好（存档已在 ThirdInput.Start 中读入）
        PlayerInfoChange(InfoState.All);

        base.Start();
    }

    private void OnDestroy()
    {
        info.InfoChange -= PlayerInfoChange;
    }

    // 购买时物品先加入背包，之后才扣金币，所以 Coin 变化时两者都刷新
    private void PlayerInfoChange(InfoState state)
    {
        if (state == InfoState.All || state == InfoState.Coin)
        {
            coin.text = info.Coin + "";
            content.text = string.Join("\n", InventoryItemList.Instance.inventoryItemList.ConvertAll(item => item.Inventory.Name));
        }
    }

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
