using SimpleJson;

/// <summary>
/// A running game event (Game.GameEvents). Server JSON: {"id": int, "type": "solo"|"alliance"|"kvk",
/// "name": string (localization term), ...}; FromJson builds a KvKGameEvent for "kvk".
/// </summary>
public class GameEvent
{
	public enum EventType
	{
		SoloEvent,
		AllianceEvent,
		KVKEvent,
	}

	public EventType GameEventType { get; private set; }

	public GameEvent(JSONNode json)
	{
		switch (ConvertJson.ToString(json["type"]))
		{
			case "alliance":
				GameEventType = EventType.AllianceEvent;
				break;
			case "kvk":
				GameEventType = EventType.KVKEvent;
				break;
			default:
				GameEventType = EventType.SoloEvent;
				break;
		}
	}

	public static GameEvent FromJson(JSONNode json)
	{
		return ConvertJson.ToString(json["type"]) == "kvk" ? new KvKGameEvent(json) : new GameEvent(json);
	}
}
