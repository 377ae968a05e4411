// Stand-in for NGUI's UIGrid: Reposition stacks the active children in a column, cellHeight apart, in the order
// the sorting picks, and puts a sorted list in that order in the hierarchy.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Sorting { None, Alphabetic }

	public Sorting sorting = Sorting.None;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow) Reposition();
	}

	// The active children in layout order; children of one name keep their order.
	public List<Transform> GetChildList()
	{
		List<Transform> list = ActiveChildren(transform);
		if (sorting == Sorting.Alphabetic)
		{
			var index = new Dictionary<Transform, int>();
			for (int i = 0; i < list.Count; i++) index[list[i]] = i;
			list.Sort((a, b) => { int c = string.CompareOrdinal(a.name, b.name); return c != 0 ? c : index[a].CompareTo(index[b]); });
		}
		return list;
	}

	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; i++)
		{
			list[i].localPosition = new Vector3(0f, -i * cellHeight, list[i].localPosition.z);
			if (sorting != Sorting.None) list[i].SetAsLastSibling();
		}
	}

	internal static List<Transform> ActiveChildren(Transform parent)
	{
		var list = new List<Transform>();
		foreach (Transform child in parent)
			if (child.gameObject.activeSelf) list.Add(child);
		return list;
	}
}
