using UnityEngine;

/// <summary>
/// The items window; holds the row templates the item tabs copy: an owned item and a store item.
/// </summary>
public class UIItems : MonoBehaviour
{
	public UIItem itemPrefab;
	public UIItem itemStorePrefab;
}
