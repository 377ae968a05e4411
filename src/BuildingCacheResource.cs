/// <summary>
/// A tile holding a building that belongs to a player or an alliance (castles, wonders).
/// </summary>
public class BuildingCacheResource : MapCacheResource
{
    public int OwnerID { get; set; }
    public int AllianceID { get; set; }
    public string AllianceAcronym { get; set; }
}
