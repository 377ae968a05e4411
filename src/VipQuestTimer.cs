using I2.Loc;
using SimpleJson;

/// <summary>
/// The VIP quest in progress (Game.VipQuestTimer).
/// </summary>
public class VipQuestTimer : QueueTimer
{
	public VipQuestTimer(JSONNode timer)
		: base(timer)
	{
		Description = ScriptLocalization.Get("VipQuest");
	}

	public override string Description { get; protected set; }

	public override string GetStringType()
	{
		return TimerTypeNames.vipQuest.ToString();
	}
}
