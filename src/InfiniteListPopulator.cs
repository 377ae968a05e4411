using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills a table with a row per data entry (copies of itemPrefab) and keeps the rows in itemsPool.
/// An Alliance entry fills its row's UIJoinAllianceItem.
/// </summary>
public class InfiniteListPopulator : MonoBehaviour
{
	public UIGrid table;
	public GameObject itemPrefab;
	public List<Transform> itemsPool = new List<Transform>();

	public void InitTableView(ArrayList data)
	{
		foreach (object entry in data)
		{
			GameObject row = NGUITools.AddChild(table.gameObject, itemPrefab);
			itemsPool.Add(row.transform);
			Alliance alliance = entry as Alliance;
			if (alliance != null)
			{
				row.name = alliance.Id.ToString();
				row.GetComponent<UIJoinAllianceItem>().SetAlliance(alliance.LeaderName, alliance.Name, alliance.Acronym, alliance.Id, string.Empty, alliance);
			}
		}
		table.Reposition();
	}
}
