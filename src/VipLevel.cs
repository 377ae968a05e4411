using SimpleJson;

/// <summary>
/// What one VIP level grants (Game.VIPLevels, by level). Server JSON: {"freeSpeedUp": int (minutes)}.
/// </summary>
public class VipLevel
{
	public uint FreeSpeedUp { get; private set; }

	public VipLevel(JSONNode json)
	{
		FreeSpeedUp = ConvertJson.ToUInt32(json["freeSpeedUp"]);
	}
}
