using I2.Loc;
using SimpleJson;

/// <summary>
/// Troops in training at the barracks (Game.TrainTimer).
/// </summary>
public class TrainTroopsTimer : QueueTimer
{
	public TrainTroopsTimer(JSONNode timer)
		: base(timer)
	{
		Description = ScriptLocalization.TrainingInProgress;
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.train.ToString();
	}
}
