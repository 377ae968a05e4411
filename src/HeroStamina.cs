using System;
using SimpleJson;

/// <summary>
/// The lord's stamina: it refills over time up to Capacity. Server JSON:
/// {"amount": int, "capacity": int, "regenPerHour": int}; the amount is the value at the time sent.
/// </summary>
public class HeroStamina
{
	private uint m_Amount;
	private DateTime m_AmountTime;

	public uint Capacity { get; private set; }
	public uint RegenPerHour { get; private set; }

	public HeroStamina(JSONNode json)
	{
		m_Amount = ConvertJson.ToUInt32(json["amount"]);
		m_AmountTime = DateTime.UtcNow;
		Capacity = ConvertJson.ToUInt32(json["capacity"]);
		RegenPerHour = ConvertJson.ToUInt32(json["regenPerHour"]);
	}

	/// <summary>
	/// The amount sent plus what regenerated since, capped at Capacity. For example 1000 with 600
	/// per hour reads 1100 ten minutes later.
	/// </summary>
	public uint Amount
	{
		get
		{
			double regenerated = (DateTime.UtcNow - m_AmountTime).TotalHours * RegenPerHour;
			return (uint)Math.Min(Capacity, m_Amount + Math.Floor(regenerated));
		}
	}
}
