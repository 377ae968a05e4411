using SimpleJson;

/// <summary>
/// An empire (city) quest. Texts come from the terms "QuestShortDescription"/"QuestLongDescription"
/// plus the id. Server JSON:
/// {"id": int, "completed": bool, "requirements": {"type": "build"|"upgrade"|"research"|"train"|"miscellaneous",
///  "what": int (building type), "level": int}, "rewards": {"power", "xp", "food", "wood", "stone", "iron", "silver": int}}.
/// </summary>
public class CityQuest
{
	public enum Category
	{
		Available,
		Completed,
	}

	public enum Reward
	{
		Power,
		Experience,
		Food,
		Wood,
		Stone,
		Iron,
		Silver,
	}

	private static readonly string[] RewardKeys = { "power", "xp", "food", "wood", "stone", "iron", "silver" };

	private int m_Id;
	private bool m_Completed;
	private JSONNode m_Rewards;

	public JSONNode Requirements { get; private set; }

	public CityQuest(JSONNode json)
	{
		m_Id = ConvertJson.ToInt32(json["id"]);
		m_Completed = ConvertJson.ToBoolean(json["completed"]);
		Requirements = json["requirements"];
		m_Rewards = json["rewards"];
	}

	public int GetID()
	{
		return m_Id;
	}

	public Category GetQuestCategory()
	{
		return m_Completed ? Category.Completed : Category.Available;
	}

	public string GetShortDescription()
	{
		return I2.Loc.ScriptLocalization.Get("QuestShortDescription" + m_Id);
	}

	public string GetLongDescription()
	{
		return I2.Loc.ScriptLocalization.Get("QuestLongDescription" + m_Id);
	}

	/// <summary>
	/// 0 when the quest gives none of that reward.
	/// </summary>
	public int GetRewardValue(Reward reward)
	{
		return ConvertJson.ToInt32(m_Rewards[RewardKeys[(int)reward]]);
	}
}
