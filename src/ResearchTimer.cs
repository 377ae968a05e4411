using I2.Loc;
using SimpleJson;

/// <summary>
/// The running research (Game.ResearchTimer); alliance members can help.
/// </summary>
public class ResearchTimer : QueueTimer
{
	public ResearchTimer(JSONNode timer)
		: base(timer)
	{
		object value;
		if (timer.TryGetValue("helps_requested", out value))
		{
			HelpsRequested = ConvertJson.ToUInt16(value);
		}
		Description = ScriptLocalization.ResearchInProgress;
	}

	public ushort HelpsRequested { get; set; }

	public override bool isHelpRequested()
	{
		return HelpsRequested > 0;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.research.ToString();
	}
}
