/*
 * Builds the shop window once. Start adds one row prefab for each entry of InventoryManager's
 * inventoryDict and then hides the window. Awake registers the singleton and the window with
 * GameManager. SetTrue and SetFalse open and close it through GameManager.SetActivity.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopUI : MonoBehaviour
{
    private static ShopUI _Instance;

    public static ShopUI Instance
    {
        get
        {
            return _Instance;
        }
    }

    public UIGrid uiGrid;

    private GameObject shopItem;
    private UIButton closeBtn;

    private void Awake()
    {
        _Instance = this;

        uiGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();

        // Loaded once here and reused as the template for every row.
        shopItem = Resources.Load<GameObject>("Prefabs/City/ShopItem");

        closeBtn = transform.Find("CloseBtn").GetComponent<UIButton>();

        closeBtn.onClick.Add(new EventDelegate(this, "SetFalse"));

        GameManager.Instance.AddUIForm(name, gameObject);
    }

    private void Start()
    {
        ShowShopItem();
        
        // Rows are built while the object is still active, and the window is hidden only
        // afterwards.
        gameObject.SetActive(false);
    }

    private void ShowShopItem()
    {
        // Runs once, so items added to the dictionary later get no row.
        foreach (KeyValuePair<int, Inventory> currentItem in InventoryManager.Instance.inventoryDict)
        {
            GameObject go = NGUITools.AddChild(uiGrid.gameObject, shopItem);

            ShopItemUI item = go.GetComponent<ShopItemUI>();

            item.SetInventory(currentItem.Value);
        }

        UpdateUIGrid();
    }

    public void UpdateUIGrid()
    {
        // Sets NGUI's flag so the grid lays out the newly added rows itself.
        uiGrid.repositionNow = true;
    }

    public void SetTrue()
    {
        // Passes this window's name together with PlayerBackpack's name in one call.
        GameManager.Instance.SetActivity(name, PlayerBackpack.Instance.name);
    }

    public void SetFalse()
    {
        GameManager.Instance.SetActivity("", "");
    }
}
