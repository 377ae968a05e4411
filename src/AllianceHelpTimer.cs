using SimpleJson;

/// <summary>
/// A running task the alliance can help with (healing, research, building); "helps_requested" counts
/// the player's requests for help with it.
/// </summary>
public abstract class AllianceHelpTimer : QueueTimer
{
	private readonly TimerTypeNames m_Type;

	protected AllianceHelpTimer(JSONNode timer, TimerTypeNames type, string description)
		: base(timer)
	{
		object value;
		if (timer.TryGetValue("helps_requested", out value))
		{
			HelpsRequested = ConvertJson.ToUInt16(value);
		}
		m_Type = type;
		Description = description;
	}

	public ushort HelpsRequested { get; set; }

	public override bool isHelpRequested()
	{
		return HelpsRequested > 0;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return m_Type.ToString();
	}
}
