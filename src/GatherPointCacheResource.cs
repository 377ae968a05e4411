/// <summary>
/// A resource tile; OwnerName is set while someone gathers on it.
/// </summary>
public class GatherPointCacheResource : MapCacheResource
{
    public int ResourceQuantity { get; set; }
}
