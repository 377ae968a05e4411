using UnityEngine;

/// <summary>
/// Analytics events of the city and kingdom views; each action path is written to the log.
/// </summary>
public static class MetricsManagerHandler
{
	public static void Log_ActionCityView(params string[] action)
	{
		Debug.Log("[Metrics] City View: " + string.Join(" / ", action));
	}

	public static void Log_ActionKingdomView(params string[] action)
	{
		Debug.Log("[Metrics] Kingdom View: " + string.Join(" / ", action));
	}
}
