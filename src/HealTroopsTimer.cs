using I2.Loc;
using SimpleJson;

/// <summary>
/// Wounded troops healing at the hospital (Game.HealTimer); alliance members can help.
/// </summary>
public class HealTroopsTimer : QueueTimer
{
	public HealTroopsTimer(JSONNode timer)
		: base(timer)
	{
		object value;
		if (timer.TryGetValue("helps_requested", out value))
		{
			HelpsRequested = ConvertJson.ToUInt16(value);
		}
		Description = ScriptLocalization.HealProgressBar;
	}

	public ushort HelpsRequested { get; set; }

	public override bool isHelpRequested()
	{
		return HelpsRequested > 0;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.heal.ToString();
	}
}
