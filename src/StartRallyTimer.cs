using I2.Loc;
using SimpleJson;

/// <summary>
/// The gathering time of a rally the player started (one of Game.StartRallyTimers); the details
/// button opens ActiveRally.
/// </summary>
public class StartRallyTimer : QueueTimer
{
	public StartRallyTimer(JSONNode timer, Rally rally)
		: base(timer)
	{
		ActiveRally = rally;
		Description = ScriptLocalization.Get("Rally");
	}

	public Rally ActiveRally { get; private set; }

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.rally.ToString();
	}
}
