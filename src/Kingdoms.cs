using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The kingdoms of the world map. Each kingdom is a square of Size x Size tiles placed at a column
/// and row of the world grid; a position inside a kingdom ("display" coordinates) becomes a world
/// grid position by adding the kingdom's corner. Kingdoms have a real id (the server's) and a
/// display id (what players see). Server JSON:
/// {"size": int, "list": [{"id": int, "displayId": int, "name": string, "col": int, "row": int}]}.
/// </summary>
public class Kingdoms
{
	private class Kingdom
	{
		public int Id;
		public int DisplayId;
		public string Name;
		public int Col;
		public int Row;
	}

	private List<Kingdom> m_Kingdoms = new List<Kingdom>();

	public int Size { get; private set; }

	public Kingdoms()
	{
		Size = 100;
	}

	public Kingdoms(JSONNode json)
	{
		Size = ConvertJson.ToInt32(json["size"]);
		foreach (JSONNode kingdom in json["list"])
		{
			m_Kingdoms.Add(new Kingdom
			{
				Id = ConvertJson.ToInt32(kingdom["id"]),
				DisplayId = ConvertJson.ToInt32(kingdom["displayId"]),
				Name = ConvertJson.ToString(kingdom["name"]),
				Col = ConvertJson.ToInt32(kingdom["col"]),
				Row = ConvertJson.ToInt32(kingdom["row"]),
			});
		}
	}

	/// <summary>
	/// -1 for an unknown kingdom.
	/// </summary>
	public int GetDisplayKingdomId(int realKingdomId)
	{
		Kingdom kingdom = m_Kingdoms.Find(k => k.Id == realKingdomId);
		return kingdom != null ? kingdom.DisplayId : -1;
	}

	/// <summary>
	/// -1 for an unknown display id.
	/// </summary>
	public int GetRealKingdomId(int displayKingdomId)
	{
		Kingdom kingdom = m_Kingdoms.Find(k => k.DisplayId == displayKingdomId);
		return kingdom != null ? kingdom.Id : -1;
	}

	/// <summary>
	/// The real id of the kingdom that holds a world grid position, or -1 outside every kingdom.
	/// </summary>
	public int GetRealKingdomId(Vector2 gridPosition)
	{
		int col = Mathf.FloorToInt(gridPosition.x / Size);
		int row = Mathf.FloorToInt(gridPosition.y / Size);
		Kingdom kingdom = m_Kingdoms.Find(k => k.Col == col && k.Row == row);
		return kingdom != null ? kingdom.Id : -1;
	}

	/// <summary>
	/// The kingdom's name, or "K" and its display id when it has none.
	/// </summary>
	public string GetDisplayKingdomName(int realKingdomId)
	{
		Kingdom kingdom = m_Kingdoms.Find(k => k.Id == realKingdomId);
		return kingdom != null && !string.IsNullOrEmpty(kingdom.Name) ? kingdom.Name : "K" + GetDisplayKingdomId(realKingdomId);
	}

	/// <summary>
	/// For example x 10, y 20 in the kingdom at column 1, row 0 of a 100-tile world give (110, 20).
	/// An unknown kingdom counts as the one at column 0, row 0.
	/// </summary>
	public Vector2 GetGridPositionFromRealKingdom(int x, int y, int realKingdomId)
	{
		Kingdom kingdom = m_Kingdoms.Find(k => k.Id == realKingdomId);
		int col = kingdom != null ? kingdom.Col : 0;
		int row = kingdom != null ? kingdom.Row : 0;
		return new Vector2(col * Size + x, row * Size + y);
	}
}
