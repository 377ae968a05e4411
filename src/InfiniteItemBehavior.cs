using UnityEngine;

/// <summary>
/// A row of an InfiniteListPopulator's list: the panel it scrolls in and the list that owns it.
/// </summary>
public class InfiniteItemBehavior : MonoBehaviour
{
	public UIPanel panel;
	public InfiniteListPopulator listPopulator;
}
