/// <summary>
/// A map cache entry that adds a monster's type number and name.
/// </summary>
public class MonsterCacheResource : MapCacheResource
{
    public int Type { get; set; }
    public string Name { get; set; }
}
