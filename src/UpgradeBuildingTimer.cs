using I2.Loc;
using SimpleJson;

/// <summary>
/// The building under construction or upgrade (Game.UpgradeTimer).
/// </summary>
public class UpgradeBuildingTimer : AllianceHelpTimer
{
	public UpgradeBuildingTimer(JSONNode timer)
		: base(timer, TimerTypeNames.upgradeBuilding, ScriptLocalization.BuildingProgressBar)
	{
	}
}
