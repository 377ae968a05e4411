using SimpleJson;

/// <summary>
/// A building standing on a city tile (GameManager.buildingTiles, indexed by tile). Type ids: 1
/// castle, 2 walls, 4 vault, 5 house, 6 farm, 7 lumber camp, 8 iron mine, 9 quarry, 10 barracks,
/// 11 university, 12 hospital, 13 watch tower, 14 trade house, 16 embassy, 17 hall of war.
/// Server JSON: {"tile": int, "type": int, "level": int}.
/// </summary>
public class Building
{
	public int TileId { get; private set; }
	public int Type { get; private set; }
	public int Level { get; set; }

	public Building(JSONNode json)
	{
		TileId = ConvertJson.ToInt32(json["tile"]);
		Type = ConvertJson.ToInt32(json["type"]);
		Level = ConvertJson.ToInt32(json["level"]);
	}
}
