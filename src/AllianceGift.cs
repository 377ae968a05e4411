using SimpleJson;

/// <summary>
/// A gift the player got from the alliance (Game.PlayerAllianceGifts). Server JSON:
/// {"id": int, "giftType": int (key of Game.AllianceGifts)}.
/// </summary>
public class AllianceGift
{
	public int Id { get; private set; }
	public uint GiftType { get; private set; }

	public AllianceGift(JSONNode json)
	{
		Id = ConvertJson.ToInt32(json["id"]);
		GiftType = ConvertJson.ToUInt32(json["giftType"]);
	}
}
