using SimpleJson;

/// <summary>
/// A row of the alliance member list or of a leaderboard. Name carries the alliance tag when the
/// caller adds one. Server JSON (alliance members): {"id": int, "name": string, "power": int,
/// "avatarId": int, "rank": int, "allianceStatus": string, "allianceId": int}.
/// </summary>
public class AllianceMember
{
	public int Power { get; private set; }
	public string Name { get; private set; }
	public int AvatarId { get; private set; }
	public int UserId { get; private set; }
	public uint Rank { get; private set; }
	public string AllianceStatus { get; private set; }
	public int AllianceId { get; private set; }
	/// <summary>Marks the player's own row.</summary>
	public bool IsHighlighted { get; set; }

	public AllianceMember(int power, string name, int avatarId, int userId, uint rank, string allianceStatus, int allianceId)
	{
		Power = power;
		Name = name;
		AvatarId = avatarId;
		UserId = userId;
		Rank = rank;
		AllianceStatus = allianceStatus;
		AllianceId = allianceId;
	}

	public AllianceMember(JSONNode json)
		: this(ConvertJson.ToInt32(json["power"]), ConvertJson.ToString(json["name"]), ConvertJson.ToInt32(json["avatarId"]), ConvertJson.ToInt32(json["id"]), ConvertJson.ToUInt32(json["rank"]), ConvertJson.ToString(json["allianceStatus"]), ConvertJson.ToInt32(json["allianceId"]))
	{
	}
}
