/// <summary>
/// The amount the player holds of one resource (Game.getResource).
/// </summary>
public class Resource
{
	public ResourceType Type { get; private set; }
	public ulong Amount { get; set; }

	public Resource(ResourceType type, ulong amount)
	{
		Type = type;
		Amount = amount;
	}
}
