using System;
using System.Globalization;
using SimpleJson;

/// <summary>
/// Gold a Facebook friend sent, collectable until it expires (server time).
/// Server JSON: {"id": int, "senderId": string (Facebook id), "expireAt": ISO-8601 UTC}.
/// </summary>
public class FBGoldReceived
{
	public int Id { get; private set; }
	public string SenderId { get; private set; }
	public DateTime ExpireTime { get; private set; }

	public FBGoldReceived(JSONNode json)
	{
		Id = ConvertJson.ToInt32(json["id"]);
		SenderId = ConvertJson.ToString(json["senderId"]);
		ExpireTime = DateTime.Parse(ConvertJson.ToString(json["expireAt"]), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
	}
}
