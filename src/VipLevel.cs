/// <summary>
/// What one VIP level grants (Game.VIPLevels, by level).
/// </summary>
public class VipLevel
{
	public uint FreeSpeedUp { get; private set; }
}
