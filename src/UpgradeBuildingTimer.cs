using I2.Loc;
using SimpleJson;

/// <summary>
/// The building under construction or upgrade (Game.UpgradeTimer); alliance members can help.
/// </summary>
public class UpgradeBuildingTimer : QueueTimer
{
	public UpgradeBuildingTimer(JSONNode timer)
		: base(timer)
	{
		object value;
		if (timer.TryGetValue("helps_requested", out value))
		{
			HelpsRequested = ConvertJson.ToUInt16(value);
		}
		Description = ScriptLocalization.BuildingProgressBar;
	}

	public ushort HelpsRequested { get; set; }

	public override bool isHelpRequested()
	{
		return HelpsRequested > 0;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.upgradeBuilding.ToString();
	}
}
