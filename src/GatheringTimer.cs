using I2.Loc;
using SimpleJson;

/// <summary>
/// Troops gathering on a resource tile (one of Game.GatheringTimers).
/// </summary>
public class GatheringTimer : QueueTimer
{
	public GatheringTimer(JSONNode timer)
		: base(timer)
	{
		Description = ScriptLocalization.Gathering;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.gathering.ToString();
	}
}
