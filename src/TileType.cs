/// <summary>
/// Kinds of map tile, numbered 0 (Terrain) to 5 (Landmark) by declaration order.
/// </summary>
public enum TileType
{
    Terrain,
    Castle,
    Monster,
    Resource,
    Wonder,
    Landmark
}
