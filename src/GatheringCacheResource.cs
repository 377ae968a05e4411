/// <summary>
/// A march gathering on a resource tile.
/// </summary>
public class GatheringCacheResource : MapCacheResource
{
    public int OwnerID { get; set; }
    public int UserAllianceId { get; set; }
}
