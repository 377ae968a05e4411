using SimpleJson;

/// <summary>
/// What each research level takes. Server JSON: {"researchType": {"level": {"time": seconds, ...}}}.
/// </summary>
public class ResearchRequirements
{
	private JSONNode m_Levels;

	public ResearchRequirements(JSONNode levels)
	{
		m_Levels = levels;
	}

	/// <summary>
	/// Seconds the level takes before bonuses; 0 when unknown.
	/// </summary>
	public int getTimeNeeded(int researchType, int level)
	{
		return ConvertJson.ToInt32(m_Levels[researchType.ToString()][level.ToString()]["time"]);
	}
}
