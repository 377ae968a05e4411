using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kingdom map view: a square of WorldTiles (viewRadius tiles each side of the centre) laid
/// out in grid, and the subscription to the map cells around the centre so the server sends their
/// changes. SetTile gives a tile its sprite and tile type.
/// </summary>
public class KingdomGridHandler : MonoBehaviour
{
	public static KingdomGridHandler Instance;

	public WorldTile tilePrefab;
	public UIGrid grid;
	public int viewRadius = 2;

	private List<WorldTile> m_Tiles = new List<WorldTile>();
	private List<Vector2> m_SubscribedCells = new List<Vector2>();

	public Vector2 CenterPosition { get; private set; }

	void Awake()
	{
		Instance = this;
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
		CenterPosition = gridPosition;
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
				m_Tiles[i].SetTerrainTile(tilePosition, TileSpriteType.None);
				i++;
			}
		}
		grid.Reposition();
	}

	// Follows the centre's cell and its eight neighbours, and lets go of the cells left behind.
	private void SubscribeToCells()
	{
		Vector2 centerCell = CellSubscriptionManager.GridToCell(CenterPosition);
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

	public static void SetTile(Vector2 gridPosition, KingdomTileResource tile, TileSpriteType tileSpriteType, bool isOtherKingdom = false)
	{
		tile.name = (int)gridPosition.x + ":" + (int)gridPosition.y;
		tile._tileType = GetTileType(tileSpriteType);
		tile.sprite.spriteName = "tile_" + tileSpriteType.ToString().ToLower();
		tile.sprite.color = isOtherKingdom ? WorldTile.otherKingdomTintColor : Color.white;
		tile.SetDescriptiveLabel(false, string.Empty);
		tile.SetLevelLabel(false, string.Empty);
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
