using SimpleJson;

/// <summary>
/// The player's VIP status (Game.VipState). Server JSON: {"level": int, "active": bool}.
/// </summary>
public class VipState
{
	public int Level { get; private set; }
	public bool IsActive { get; private set; }

	public VipState(JSONNode json)
	{
		Level = ConvertJson.ToInt32(json["level"]);
		IsActive = ConvertJson.ToBoolean(json["active"]);
	}
}
