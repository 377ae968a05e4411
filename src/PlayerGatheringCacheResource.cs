/// <summary>
/// One of the player's own gatherings (GameManager.PlayerGatheringsInfo).
/// </summary>
public class PlayerGatheringCacheResource : GatheringCacheResource
{
}
