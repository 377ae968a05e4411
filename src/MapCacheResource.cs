using UnityEngine;

/// <summary>
/// What the map knows about one tile: its grid position, the subscription cell holding it, and
/// the owner and resource kind when the tile has them.
/// </summary>
public class MapCacheResource
{
    public enum ResourceType { None, Food, Wood, Iron, Stone, Silver, GoldKvK }

    public Vector2 GridPosition { get; set; }
    public Vector2 Cell { get; set; }
    public ResourceType MapResourceType { get; set; }
    public string OwnerName { get; set; }
    public int Level { get; set; }

    public MapCacheResource()
    {
    }

    public MapCacheResource(Vector2 gridPosition, Vector2 cell)
    {
        GridPosition = gridPosition;
        Cell = cell;
    }
}
