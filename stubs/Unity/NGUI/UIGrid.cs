// Stand-in for NGUI's UIGrid: Reposition lays the (active) children out in cells, in the order the sorting picks,
// and puts them in that order in the hierarchy.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow;
	public Comparison<Transform> onCustomSort;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow) Reposition();
	}

	// The children in layout order (inactive ones left out when hideInactive).
	public List<Transform> GetChildList() { return SortedChildren(transform, hideInactive, sorting, onCustomSort); }

	public void Reposition()
	{
		repositionNow = false;
		var list = GetChildList();
		for (int i = 0; i < list.Count; i++)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int cell = maxPerLine > 0 ? i % maxPerLine : i;
			Vector3 p = list[i].localPosition;
			list[i].localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cell * cellWidth, -line * cellHeight, p.z)
				: new Vector3(line * cellWidth, -cell * cellHeight, p.z);
		}
		PutInOrder(list, sorting != Sorting.None);
	}

	internal static List<Transform> SortedChildren(Transform parent, bool hideInactive, Sorting sorting, Comparison<Transform> custom)
	{
		var list = new List<Transform>();
		foreach (Transform child in parent)
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		Comparison<Transform> cmp = null;
		if (sorting == Sorting.Alphabetic) cmp = (a, b) => string.CompareOrdinal(a.name, b.name);
		else if (sorting == Sorting.Horizontal) cmp = (a, b) => a.localPosition.x.CompareTo(b.localPosition.x);
		else if (sorting == Sorting.Vertical) cmp = (a, b) => b.localPosition.y.CompareTo(a.localPosition.y);
		else if (sorting == Sorting.Custom) cmp = custom;
		if (cmp != null) StableSort(list, cmp);
		return list;
	}

	static void StableSort(List<Transform> list, Comparison<Transform> cmp)
	{
		var index = new Dictionary<Transform, int>();
		for (int i = 0; i < list.Count; i++) index[list[i]] = i;
		list.Sort((a, b) => { int c = cmp(a, b); return c != 0 ? c : index[a].CompareTo(index[b]); });
	}

	// Moves the sorted children to the end of the hierarchy in their order, so the hierarchy reads as laid out.
	internal static void PutInOrder(List<Transform> list, bool sorted)
	{
		if (!sorted) return;
		foreach (var t in list) t.SetAsLastSibling();
	}
}
