using SimpleJson;

/// <summary>
/// A daily quest offered to the player (GameManager.dailyQuests). Server JSON:
/// {"id": int, "duration": seconds, "rewards": {...}}.
/// </summary>
public class DailyQuest
{
	public int Id { get; private set; }
	public int Duration { get; private set; }
	public JSONNode Rewards { get; private set; }

	public DailyQuest(JSONNode json)
	{
		Id = ConvertJson.ToInt32(json["id"]);
		Duration = ConvertJson.ToInt32(json["duration"]);
		Rewards = json["rewards"];
	}
}
