using UnityEngine;

/// <summary>
/// The map bookmarks window: a row (name, coordinates) per bookmark of Game.Bookmarks, named by
/// its slot.
/// </summary>
public class UIBookmarksWindow : MonoBehaviour
{
	public UIGrid grid;
	public UIDetailRow rowPrefab;

	void OnEnable()
	{
		RefreshView();
	}

	public void RefreshView()
	{
		Utils.ClearChildren(grid.transform);
		foreach (Bookmark bookmark in Game.Instance.Bookmarks)
		{
			UIDetailRow row = NGUITools.AddChild(grid.gameObject, rowPrefab.gameObject).GetComponent<UIDetailRow>();
			row.name = bookmark.Slot.ToString();
			row.leftValue.text = bookmark.Name;
			row.rightValues[0].text = bookmark.Coordinates.ToString();
		}
		grid.Reposition();
	}
}
