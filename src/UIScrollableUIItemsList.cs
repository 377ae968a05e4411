using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the scrollable item lists: RefreshView runs the subclass's IRefreshView, which picks
/// the items and hands them to DisplayContent; each item becomes a row copied from myItemPrefab
/// (owned) or storeItemPrefab (to buy) and is filled by SetMyItem / SetStoreItem.
/// </summary>
public abstract class UIScrollableUIItemsList : MonoBehaviour
{
	public UIGrid grid;
	public UIScrollView scrollView;
	public UIItem myItemPrefab;
	public UIItem storeItemPrefab;

	public void RefreshView()
	{
		StartCoroutine(IRefreshView());
	}

	public abstract IEnumerator IRefreshView();

	/// <summary>
	/// Replaces the rows with the given items, unless keepRows adds them after the existing ones.
	/// </summary>
	public void DisplayContent(List<Item> items, bool keepRows)
	{
		if (!keepRows)
		{
			ClearWindow();
		}
		foreach (Item item in items)
		{
			bool isMyItem = item.ItemKind == ItemKind.MyItem;
			GameObject row = NGUITools.AddChild(grid.gameObject, (isMyItem ? myItemPrefab : storeItemPrefab).gameObject);
			row.name = item.Id;
			if (isMyItem)
			{
				SetMyItem(item, row.GetComponent<UIItem>());
			}
			else
			{
				SetStoreItem(item, row.GetComponent<UIItem>());
			}
		}
		grid.Reposition();
	}

	public void ClearWindow()
	{
		Utils.ClearChildren(grid.transform);
	}

	protected abstract void SetMyItem(Item item, UIItem uiItem);

	protected abstract void SetStoreItem(Item item, UIItem uiItem);
}
