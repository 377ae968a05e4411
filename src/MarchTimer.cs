using I2.Loc;
using SimpleJson;

/// <summary>
/// A march on its way (one of Game.MarchTimers); "id" is its number (the timer kind "march_&lt;id&gt;"),
/// "type" holds its March.Type.
/// </summary>
public class MarchTimer : QueueTimer
{
	public MarchTimer(JSONNode timer)
		: base(timer)
	{
		object value;
		Id = ConvertJson.ToInt32(timer["id"]);
		if (timer.TryGetValue("type", out value))
		{
			MarchType = ConvertJson.ToInt32(value);
		}
		Description = ScriptLocalization.Marching;
	}

	public int Id { get; private set; }

	public int MarchType { get; private set; }

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.march.ToString();
	}
}
