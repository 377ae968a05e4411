using SimpleJson;

/// <summary>
/// An alliance or VIP quest offered to the player (GameManager.allianceQuests, vipQuests). Server JSON:
/// {"id": int, "duration": seconds, "rewards": {...}}.
/// </summary>
public class AllianceQuest
{
	public int Id { get; private set; }
	public int Duration { get; private set; }
	public JSONNode Rewards { get; private set; }

	public AllianceQuest(JSONNode json)
	{
		Id = ConvertJson.ToInt32(json["id"]);
		Duration = ConvertJson.ToInt32(json["duration"]);
		Rewards = json["rewards"];
	}
}
