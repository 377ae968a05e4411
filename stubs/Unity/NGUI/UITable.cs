// Stand-in for NGUI's UITable: Reposition stacks the (active) children in columns by their widget sizes,
// in the order the sorting picks, and puts them in that order in the hierarchy.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public enum Sorting { None }

	public int columns;
	public Vector2 padding = Vector2.zero;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public bool repositionNow;
	public Comparison<Transform> onCustomSort;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow) Reposition();
	}

	public List<Transform> GetChildList() { return UIGrid.SortedChildren(transform, hideInactive, (UIGrid.Sorting)sorting, onCustomSort); }

	// Each row is as high as its tallest cell, each column as wide as its widest one.
	public void Reposition()
	{
		repositionNow = false;
		var list = GetChildList();
		int cols = columns > 0 ? columns : 1;
		var colW = new float[cols];
		var rowH = new float[(list.Count + cols - 1) / cols];
		for (int i = 0; i < list.Count; i++)
		{
			var w = list[i].GetComponent<UIWidget>();
			colW[i % cols] = Mathf.Max(colW[i % cols], (w != null ? w.width : 0f) + padding.x * 2f);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], (w != null ? w.height : 0f) + padding.y * 2f);
		}
		float y = 0f;
		for (int r = 0; r < rowH.Length; r++)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; c++)
			{
				Transform t = list[r * cols + c];
				t.localPosition = new Vector3(x + padding.x, -y - padding.y, t.localPosition.z);
				x += colW[c];
			}
			y += rowH[r];
		}
		UIGrid.PutInOrder(list, sorting != Sorting.None);
	}
}
