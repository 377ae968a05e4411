using SimpleJson;
using UnityEngine;

/// <summary>
/// A running task shown in the queue. The server sends the seconds left ("time_left") and the
/// full duration ("real_time"); from then on TimeLeft counts down with the frame loop's clock.
/// </summary>
public abstract class QueueTimer
{
	/// <summary>
	/// Type names as the server knows them, e.g. in help requests.
	/// </summary>
	public enum TimerTypeNames
	{
		upgradeBuilding,
		train,
		heal,
		research,
		upgradeEquipment,
		march,
		gathering,
		rally,
		dailyQuest,
		allianceQuest,
		vipQuest
	}

	private float m_FinishTime;

	public QueueTimer(JSONNode timer)
	{
		object value;
		if (timer.TryGetValue("time_left", out value))
		{
			TimeLeft = ConvertJson.ToInt32(value);
		}
		if (timer.TryGetValue("real_time", out value))
		{
			RealTime = ConvertJson.ToInt32(value);
		}
	}

	/// <summary>
	/// Seconds left, never below 0. Setting it restarts the count from now.
	/// </summary>
	public int TimeLeft
	{
		get { return Mathf.Max(0, Mathf.CeilToInt(m_FinishTime - Time.realtimeSinceStartup)); }
		set { m_FinishTime = Time.realtimeSinceStartup + value; }
	}

	public int RealTime { get; set; }

	public abstract string Description { get; protected set; }

	public virtual bool isHelpRequested()
	{
		return false;
	}

	public abstract string GetStringType();

	/// <summary>
	/// Logs the help request of this timer's type.
	/// </summary>
	public virtual void Log()
	{
		MetricsManagerHandler.Log_ActionCityView(new string[] { "Request Help", "Request Help " + GetStringType() });
	}
}
