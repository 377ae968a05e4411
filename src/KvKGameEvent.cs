using SimpleJson;

/// <summary>
/// A kingdom-versus-kingdom event: the player's home kingdom fights OtherKingdom (a real id).
/// Server JSON: the GameEvent fields plus {"otherKingdom": int}.
/// </summary>
public class KvKGameEvent : GameEvent
{
	public int OtherKingdom { get; private set; }

	public KvKGameEvent(JSONNode json)
		: base(json)
	{
		OtherKingdom = ConvertJson.ToInt32(json["otherKingdom"]);
	}

	private static KvKGameEvent Current
	{
		get { return Game.Instance.GameEvents.Find(e => e.GameEventType == EventType.KVKEvent) as KvKGameEvent; }
	}

	/// <summary>
	/// True for the enemy kingdom of a running KvK event.
	/// </summary>
	public static bool IsOutlander(int realKingdomId)
	{
		KvKGameEvent kvk = Current;
		return kvk != null && realKingdomId == kvk.OtherKingdom;
	}

	/// <summary>
	/// True for both kingdoms of a running KvK event.
	/// </summary>
	public static bool IsInvolvedInKvK(int realKingdomId)
	{
		KvKGameEvent kvk = Current;
		if (kvk == null)
		{
			return false;
		}
		User user = Game.Instance.User;
		int homeKingdom = user.OriginalKingdomId != 0 ? user.OriginalKingdomId : user.KingdomId;
		return realKingdomId == kvk.OtherKingdom || realKingdomId == homeKingdom;
	}
}
