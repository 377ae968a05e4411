using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The kingdom map view: a square of WorldTiles (viewRadius tiles each side of the centre) laid
/// out in grid, and the subscription to the map cells around the centre so the server sends their
/// tiles ("onMapCell"), kept in a cache that draws the WorldTiles. SetTile gives a tile its sprite
/// and tile type.
/// </summary>
public class KingdomGridHandler : MonoBehaviour
{
	public static KingdomGridHandler Instance;

	public WorldTile tilePrefab;
	public UIGrid grid;
	public int viewRadius = 2;

	private List<WorldTile> m_Tiles = new List<WorldTile>();
	private List<Vector2> m_SubscribedCells = new List<Vector2>();
	private Dictionary<Vector2, MapCacheResource> m_Cache = new Dictionary<Vector2, MapCacheResource>();

	private Vector2 m_Center;

	void Awake()
	{
		Instance = this;
		RequestManager.Instance.On("onMapCell", SetCell);
	}

	// The map opens where it was left, the first time on the player's castle; closed, it follows no cells.
	void OnEnable()
	{
		CenterGridPosition(m_Tiles.Count == 0 ? new Vector2(Game.Instance.User.X, Game.Instance.User.Y) : m_Center);
	}

	void OnDisable()
	{
		if (!GameManager.isShuttingDown)
		{
			GameManager.Instance.UnSubscribeToMapZone(m_SubscribedCells, true);
		}
		m_SubscribedCells = new List<Vector2>();
	}

	/// <summary>
	/// Centres on display coordinates x,y of a kingdom given by its display id.
	/// </summary>
	public void CenterGridPosition(int x, int y, int displayKingdomId)
	{
		CenterGridPosition(Game.Instance.Kingdoms.GetGridPositionFromRealKingdom(x, y, Game.Instance.Kingdoms.GetRealKingdomId(displayKingdomId)));
	}

	public void CenterGridPosition(Vector2 gridPosition)
	{
		m_Center = gridPosition;
		SubscribeToCells();
		int i = 0;
		for (int y = -viewRadius; y <= viewRadius; y++)
		{
			for (int x = -viewRadius; x <= viewRadius; x++)
			{
				if (i == m_Tiles.Count)
				{
					m_Tiles.Add(NGUITools.AddChild(grid.gameObject, tilePrefab.gameObject).GetComponent<WorldTile>());
				}
				Vector2 tilePosition = gridPosition + new Vector2(x, y);
				m_Tiles[i].SetGridPosition(tilePosition);
				DrawTile(m_Tiles[i]);
				i++;
			}
		}
		grid.Reposition();
	}

	// Follows the centre's cell and its eight neighbours, and lets go of the cells left behind.
	private void SubscribeToCells()
	{
		Vector2 centerCell = CellSubscriptionManager.GridToCell(m_Center);
		List<Vector2> cells = new List<Vector2>();
		for (int y = -1; y <= 1; y++)
		{
			for (int x = -1; x <= 1; x++)
			{
				cells.Add(centerCell + new Vector2(x, y));
			}
		}
		GameManager.Instance.UnSubscribeToMapZone(m_SubscribedCells.FindAll(cell => !cells.Contains(cell)));
		List<Vector2> newCells = cells.FindAll(cell => !m_SubscribedCells.Contains(cell));
		if (newCells.Count > 0)
		{
			GameManager.Instance.SubscribeToMapZone(newCells, m_SubscribedCells.Count == 0);
		}
		m_SubscribedCells = cells;
	}

	// The tiles of a cell as the server sends them: {"cell": "x_y", "tiles": [{"kind": "castle" | "wonder" |
	// "monster" | "gathering" | "gatherPoint", "x", "y" (grid position), "k" (real kingdom), "level", "owner",
	// "ownerId", "allianceId", "allianceAcronym", "allianceName", "shield", "protected", "type", "name",
	// "resource" (MapCacheResource.ResourceType name), "quantity"}]}; they replace what the cache held of that cell.
	private void SetCell(JSONNode data)
	{
		foreach (Vector2 position in m_Cache.Where(x => CellSubscriptionManager.GetCellId(x.Value.Cell) == data["cell"].Value).Select(x => x.Key).ToList())
		{
			m_Cache.Remove(position);
		}
		foreach (JSONNode tile in data["tiles"])
		{
			MapCacheResource cache = ToCache(tile);
			m_Cache[cache.GridPosition] = cache;
		}
		m_Tiles.ForEach(DrawTile);
	}

	private static MapCacheResource ToCache(JSONNode tile)
	{
		MapCacheResource cache;
		switch (tile["kind"].Value)
		{
			case "castle":
				cache = new CastleCacheResource { FromKingdomId = tile["k"].AsInt, HasShield = tile["shield"].AsBool };
				break;
			case "wonder":
				cache = new WonderCacheResource { KingName = tile["king"].Value, AllianceName = tile["allianceName"].Value,
					Status = tile["protected"].AsBool ? WonderCacheResource.WonderStatus.Protected : WonderCacheResource.WonderStatus.Open };
				break;
			case "monster":
				cache = new MonsterCacheResource { Type = tile["type"].AsInt, Name = tile["name"].Value };
				break;
			case "gathering":
				cache = new GatheringCacheResource { OwnerID = tile["ownerId"].AsInt, UserAllianceId = tile["allianceId"].AsInt };
				break;
			default:
				cache = new GatherPointCacheResource { ResourceQuantity = tile["quantity"].AsInt };
				break;
		}
		BuildingCacheResource building = cache as BuildingCacheResource;
		if (building != null)
		{
			building.OwnerID = tile["ownerId"].AsInt;
			building.AllianceID = tile["allianceId"].AsInt;
			building.AllianceAcronym = tile["allianceAcronym"].Value;
		}
		cache.GridPosition = new Vector2(tile["x"].AsInt, tile["y"].AsInt);
		cache.Cell = CellSubscriptionManager.GridToCell(cache.GridPosition);
		cache.OwnerName = tile["owner"].Value;
		cache.Level = tile["level"].AsInt;
		MapCacheResource.ResourceType resource;
		Enum.TryParse(tile["resource"].Value, out resource);
		cache.MapResourceType = resource;
		return cache;
	}

	// Draws a tile from the cache; a tile the cache does not hold is terrain, or a landmark of the kingdom.
	private void DrawTile(WorldTile tile)
	{
		Vector2 position = tile.GetGridPosition();
		MapCacheResource cache;
		m_Cache.TryGetValue(position, out cache);
		switch (cache)
		{
			case CastleCacheResource castle: tile.SetCastleResource(castle); break;
			case WonderCacheResource wonder: tile.SetWonderResource(wonder); break;
			case MonsterCacheResource monster: tile.SetMonsterResource(monster); break;
			case GatheringCacheResource gathering: tile.SetGatheringResource(gathering); break;
			case GatherPointCacheResource gatherPoint: tile.SetGatherPointResource(gatherPoint); break;
			default:
				Landmark landmark = Game.KingdomLandmarks.FirstOrDefault(x => x.Coordinates == position);
				tile.SetTerrainTile(position, landmark.ID == 0 ? TileSpriteType.None : TileSpriteType.Landmark1 + (int)landmark.ID - 1);
				break;
		}
	}

	public static void SetTile(Vector2 gridPosition, KingdomTileResource tile, TileSpriteType tileSpriteType, bool isOtherKingdom = false)
	{
		tile.name = (int)gridPosition.x + ":" + (int)gridPosition.y;
		tile._tileType = GetTileType(tileSpriteType);
		tile.sprite.spriteName = "tile_" + tileSpriteType.ToString().ToLower();
		tile.sprite.color = isOtherKingdom ? WorldTile.otherKingdomTintColor : Color.white;
		tile.SetDescriptiveLabel(false, string.Empty);
		tile.SetLevelLabel(false, string.Empty);
		// What the tile showed before it was moved here.
		tile.SetShield(false);
		tile.SetWonderShield(false);
		tile.SetFire(false);
		tile.SetSmoke(false);
		tile.SetWonderTitle(null);
		tile.SetGatherIndicator(false, false, false);
	}

	private static TileType GetTileType(TileSpriteType tileSpriteType)
	{
		switch (tileSpriteType)
		{
			case TileSpriteType.None:
				return TileType.Terrain;
			case TileSpriteType.Monster:
				return TileType.Monster;
			case TileSpriteType.Wonder1:
				return TileType.Wonder;
			case TileSpriteType.Landmark1:
			case TileSpriteType.Landmark2:
			case TileSpriteType.Landmark3:
			case TileSpriteType.Landmark4:
				return TileType.Landmark;
		}
		return tileSpriteType <= TileSpriteType.Castle7 ? TileType.Castle : TileType.Resource;
	}
}
