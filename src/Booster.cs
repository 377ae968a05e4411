using System;
using SimpleJson;

/// <summary>
/// An active boost (Game.ActiveBoosts). BoosterName is the catalogue booster name (the values of
/// ItemsHandler.AvailableBoosts, e.g. "peaceShield", "lordXpBooster"); BonusValue is a percent.
/// Server JSON: {"name": string, "value": number, "timeLeft": seconds}.
/// </summary>
public class Booster
{
	public string BoosterName { get; private set; }
	public float BonusValue { get; private set; }
	public DateTime ExpireTime { get; private set; }

	public Booster(JSONNode json)
	{
		BoosterName = ConvertJson.ToString(json["name"]);
		BonusValue = ConvertJson.ToFloat(json["value"]);
		ExpireTime = DateTime.UtcNow + Game.Instance.TimeOffset + TimeSpan.FromSeconds(ConvertJson.ToInt32(json["timeLeft"]));
	}

	/// <summary>
	/// Seconds left in server time, never below 0.
	/// </summary>
	public int TimeLeft
	{
		get { return Math.Max(0, (int)Math.Ceiling((ExpireTime - (DateTime.UtcNow + Game.Instance.TimeOffset)).TotalSeconds)); }
	}

	public bool IsPeaceShield()
	{
		return BoosterName == "peaceShield";
	}
}
