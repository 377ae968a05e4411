/// <summary>
/// A BuildingCacheResource that also holds a wonder's status, its king's name and its alliance's
/// name.
/// </summary>
public class WonderCacheResource : BuildingCacheResource
{
    public enum WonderStatus { Open, Protected }

    public WonderStatus Status { get; set; }
    public string KingName { get; set; }
    public string AllianceName { get; set; }
}
