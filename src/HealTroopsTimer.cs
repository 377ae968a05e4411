using I2.Loc;
using SimpleJson;

/// <summary>
/// Wounded troops healing at the hospital (Game.HealTimer).
/// </summary>
public class HealTroopsTimer : AllianceHelpTimer
{
	public HealTroopsTimer(JSONNode timer)
		: base(timer, TimerTypeNames.heal, ScriptLocalization.HealProgressBar)
	{
	}
}
