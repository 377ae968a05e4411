using SimpleJson;

/// <summary>
/// One chat line. Server JSON (chat pushes and channel histories):
/// {"channel": string, "playerId": int, "name": string, "allianceAcronym": string, "allianceStatus": string,
///  "allianceId": int, "k": int (sender's original real kingdom), "titleId": int (WonderTitleKind, 0 none),
///  "vipLevel": int, "avatarId": int, "body": string, "timestamp": string}.
/// </summary>
public class ChatMessage
{
	public string Channel { get; private set; }
	public int PlayerId { get; private set; }
	/// <summary>The sender's alliance tag in angle brackets ("&lt;ABC&gt;"), or "" without an alliance.</summary>
	public string SenderAcronym { get; private set; }
	public string SenderName { get; private set; }
	public string AllianceStatus { get; private set; }
	public int AllianceId { get; private set; }
	public int OriginalKingdomId { get; private set; }
	public int WonderTitleId { get; private set; }
	public int VipLevel { get; private set; }
	public int AvatarId { get; private set; }
	public string Body { get; private set; }
	public string Timestamp { get; private set; }

	/// <summary>
	/// A local line with no sender details, such as the default system line of an empty room.
	/// </summary>
	public ChatMessage(string senderName, string body, string timestamp)
	{
		Channel = string.Empty;
		SenderAcronym = string.Empty;
		SenderName = senderName;
		AllianceStatus = string.Empty;
		Body = body;
		Timestamp = timestamp;
	}

	public ChatMessage(JSONNode json)
	{
		Channel = ConvertJson.ToString(json["channel"]);
		PlayerId = ConvertJson.ToInt32(json["playerId"]);
		string acronym = ConvertJson.ToString(json["allianceAcronym"]);
		SenderAcronym = string.IsNullOrEmpty(acronym) ? string.Empty : "<" + acronym + ">";
		SenderName = ConvertJson.ToString(json["name"]);
		AllianceStatus = ConvertJson.ToString(json["allianceStatus"]);
		AllianceId = ConvertJson.ToInt32(json["allianceId"]);
		OriginalKingdomId = ConvertJson.ToInt32(json["k"]);
		WonderTitleId = ConvertJson.ToInt32(json["titleId"]);
		VipLevel = ConvertJson.ToInt32(json["vipLevel"]);
		AvatarId = ConvertJson.ToInt32(json["avatarId"]);
		Body = ConvertJson.ToString(json["body"]);
		Timestamp = ConvertJson.ToString(json["timestamp"]);
	}
}
