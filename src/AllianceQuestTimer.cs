/*
 * Passes the server's timer JSON to QueueTimer and labels the timer with the localized alliance
 * quest text and the allianceQuest type name.
 */
using I2.Loc;
using SimpleJson;

/// <summary>
/// The alliance quest in progress (Game.AllianceQuestTimer).
/// </summary>
public class AllianceQuestTimer : QueueTimer
{
	public AllianceQuestTimer(JSONNode timer)
		: base(timer)
	{
		// Read once here, so the description keeps the language that was active when the timer was
		// built.
		Description = ScriptLocalization.AllianceQuest;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.allianceQuest.ToString();
	}
}
