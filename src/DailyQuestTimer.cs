using I2.Loc;
using SimpleJson;

/// <summary>
/// The daily quest in progress (Game.DailyQuestTimer).
/// </summary>
public class DailyQuestTimer : QueueTimer
{
	public DailyQuestTimer(JSONNode timer)
		: base(timer)
	{
		Description = ScriptLocalization.DailyQuest;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.dailyQuest.ToString();
	}
}
