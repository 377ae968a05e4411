/*
 * Fills one tab of an item list with either the player's own items or store items for a single
 * category. The parent object's name picks the source and this object's own name picks the
 * category. On enable it refreshes the list and scrolls back to the start. The refresh coroutine
 * waits for the end of the frame, fetches the items, drops book-of-war packs, then sorts and hands
 * them to the base list's DisplayContent, or clears the window and shows the no-items message. The
 * base list then fills each row through SetMyItem or SetStoreItem, for display or for purchase.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIItemsTabContent : UIScrollableUIItemsList
{

    //labels components for no results message
    public GameObject noItemsContainer;
    /// <summary>
    /// Chooses the data source: owned items or store items.
    /// </summary>
    enum ItemClass
    {
        Store,
        MyItems
    }

    enum ItemType
    {
        Special,
        Resource,
        SpeedUp,
        War,
        Treasure
    }

    /// <summary>
    /// Set again on every refresh from the parent's name, so moving the tab under another parent
    /// changes the source at the next refresh.
    /// </summary>
    private ItemClass itemClass;
    private string windowName;


    void Awake()
    {
        grid = GetComponentInChildren<UIGrid>();

        //if no scroll view is set in the inspector try to get it from the same game object
        if (scrollView == null)
        {
            scrollView = GetComponent<UIScrollView>();
        }

        // Both prefabs come from the shared items UI scripts, so GameManager.Instance must exist
        // before this Awake runs.
        myItemPrefab = GameManager.Instance.uiScripts.uiItems.itemPrefab;
        storeItemPrefab = GameManager.Instance.uiScripts.uiItems.itemStorePrefab;
    }

    void OnEnable()
    {
        RefreshView();
        // The scroll view is checked for null because neither the inspector nor this object has to
        // provide one.
        if (scrollView != null)
        {
            scrollView.ResetPosition();
            scrollView.SetDragAmount(0.0f, 0.0f, true);
        }
    }

    public override IEnumerator IRefreshView()
    {
        // Only a parent named exactly "My Items - Tab Content" selects owned items; any other
        // parent name falls back to the store.
        var parentName = gameObject.transform.parent.gameObject.name;
        switch (parentName)
        {
            case "My Items - Tab Content":
                itemClass = ItemClass.MyItems;
                break;
            default:
                itemClass = ItemClass.Store;
                break;
        }

        // The object's own name picks the category, so it must exactly match one of the five
        // numbered names below.
        windowName = gameObject.name;

        yield return new WaitForEndOfFrame();
        // If the name matches none of the cases, the list stays empty and the no-items message is
        // shown.
        var receivedItems = new List<Item>();

        switch (itemClass)
        {
            case ItemClass.MyItems:
                switch (windowName)
                {
                    case "1. Special":
                        receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Special);
                        break;

                    case "2. Resources":
                        receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Resource);
                        break;

                    case "3. Speed Ups":
                        receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Speedup);
                        break;

                    case "4. War":
                        receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.War);
                        break;

                    case "5. Treasures":
                        receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Treasure);
                        break;
                }

                break;
            case ItemClass.Store:

                switch (windowName)
                {
                    case "1. Special":
                        receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Special);
                        break;

                    case "2. Resources":
                        receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Resource);
                        break;

                    case "3. Speed Ups":
                        receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Speedup);
                        break;

                    case "4. War":
                        receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.War);
                        break;

                    case "5. Treasures":
                        receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Treasure);
                        break;
                }

                break;
        }

        // Book-of-war pack items are never listed in these tabs, whichever source they come from.
        receivedItems = receivedItems.Where(x => !(x is ItemBookOfWarPack)).ToList();

        if (receivedItems.Count > 0)
        {
            noItemsContainer.SetActive(false);
            // Items are ordered by OrderIndex, and Quantity breaks ties: two items with index 3
            // and quantities 5 and 2 show the quantity-2 item first.
            DisplayContent(
                receivedItems
                    .OrderBy(y => y.OrderIndex)
                    .ThenBy(x => x.Quantity)
                    .ToList(), false);
        }
        else
        {
            // Old rows are cleared before the message appears, so a category that has just become
            // empty shows no stale items.
            ClearWindow();
            noItemsContainer.SetActive(true);
        }
    }

    /// <summary>
    /// The second argument is false for ItemSpeedUp and ItemMarchSpeedUp and true for every other
    /// item type.
    /// </summary>
    protected override void SetMyItem(Item item, UIItem uiItem)
    {
        item.SetItemForDisplay(
            uiItem,
            !(item is ItemSpeedUp) && !(item is ItemMarchSpeedUp));
    }

    /// <summary>
    /// Store rows are filled for purchase instead of for display.
    /// </summary>
    protected override void SetStoreItem(Item item, UIItem uiItem)
    {
        item.SetItemForBuy(uiItem);
    }
}
