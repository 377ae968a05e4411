/// <summary>
/// The amount the player holds of one resource (Game.getResource).
/// </summary>
public class Resource
{
	public ulong Amount { get; set; }
}
