using I2.Loc;
using SimpleJson;

/// <summary>
/// A march on its way (one of Game.MarchTimers); "type" holds its March.Type.
/// </summary>
public class MarchTimer : QueueTimer
{
	public MarchTimer(JSONNode timer)
		: base(timer)
	{
		object value;
		if (timer.TryGetValue("type", out value))
		{
			MarchType = ConvertJson.ToInt32(value);
		}
		Description = ScriptLocalization.Marching;
	}

	public int MarchType { get; private set; }

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.march.ToString();
	}
}
