using SimpleJson;

/// <summary>
/// An alliance as the alliance lists and profile show it. Status "open" lets anyone join, "join"
/// takes applications, anything else (e.g. "closed") neither. Server JSON:
/// {"id": int, "name": string, "acronym": string, "leader": string, "status": string, "power": int,
///  "members": int, "giftLevel": int}.
/// </summary>
public class Alliance
{
	public int Id { get; private set; }
	public string Name { get; private set; }
	public string Acronym { get; private set; }
	public string LeaderName { get; private set; }
	public string Status { get; private set; }
	public int Power { get; private set; }
	public uint Members { get; private set; }
	public uint GiftLevel { get; private set; }

	public Alliance(JSONNode json)
	{
		Id = ConvertJson.ToInt32(json["id"]);
		Name = ConvertJson.ToString(json["name"]);
		Acronym = ConvertJson.ToString(json["acronym"]);
		LeaderName = ConvertJson.ToString(json["leader"]);
		Status = ConvertJson.ToString(json["status"]);
		Power = ConvertJson.ToInt32(json["power"]);
		Members = ConvertJson.ToUInt32(json["members"]);
		GiftLevel = ConvertJson.ToUInt32(json["giftLevel"]);
	}
}
