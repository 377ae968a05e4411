/// <summary>
/// One of the player's own marches on the map (GameManager.PlayerMarchesInfo).
/// </summary>
public class PlayerMarchCacheResource : MapCacheResource
{
}
