using I2.Loc;
using SimpleJson;

/// <summary>
/// The running research (Game.ResearchTimer).
/// </summary>
public class ResearchTimer : AllianceHelpTimer
{
	public ResearchTimer(JSONNode timer)
		: base(timer, TimerTypeNames.research, ScriptLocalization.ResearchInProgress)
	{
	}
}
