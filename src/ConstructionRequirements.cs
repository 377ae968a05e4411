using SimpleJson;

/// <summary>
/// What each building gives at each level (Building type ids as in Building). Server JSON:
/// {"buildingType": {"level": {"capacity": int, "income": int (per hour), "marchSize": int,
///  "activeMarches": int, "maxAllianceHelp": int, "vault": {"resourceId": int} (1 stone, 2 wood,
///  3 iron, 4 food), "resourceHelpCapacity": int, "tradeTax": int, "kingTax": number,
///  "reinforceCapacity": int, "rallyCapacity": int, "watchTowerAbility": int,
///  "bonuses": {"troopAttack": int, ...}}}}.
/// A value the level does not list reads as 0.
/// </summary>
public class ConstructionRequirements
{
	private const int Castle = 1;
	private const int Vault = 4;
	private const int WatchTower = 13;
	private const int TradeHouse = 14;
	private const int Embassy = 16;
	private const int HallOfWar = 17;

	private JSONNode m_Levels;

	public ConstructionRequirements(JSONNode levels)
	{
		m_Levels = levels;
	}

	private JSONNode GetLevel(int buildingType, int level)
	{
		return m_Levels[buildingType.ToString()][level.ToString()];
	}

	public int GetCapacity(int buildingType, int level)
	{
		return ConvertJson.ToInt32(GetLevel(buildingType, level)["capacity"]);
	}

	public int getBuildingIncome(int buildingType, int level)
	{
		return ConvertJson.ToInt32(GetLevel(buildingType, level)["income"]);
	}

	public int GetMarchSize(int level)
	{
		return ConvertJson.ToInt32(GetLevel(Castle, level)["marchSize"]);
	}

	public int GetActiveMarchesCapacity(int level)
	{
		return ConvertJson.ToInt32(GetLevel(Castle, level)["activeMarches"]);
	}

	public int GetMaxAllianceHelp(int level)
	{
		return ConvertJson.ToInt32(GetLevel(Castle, level)["maxAllianceHelp"]);
	}

	public int GetVaultCapacity(int resourceId, int level)
	{
		return ConvertJson.ToInt32(GetLevel(Vault, level)["vault"][resourceId.ToString()]);
	}

	public int GetResourceHelpCapacity(int level)
	{
		return ConvertJson.ToInt32(GetLevel(TradeHouse, level)["resourceHelpCapacity"]);
	}

	public int GetTradeTax(int level)
	{
		return ConvertJson.ToInt32(GetLevel(TradeHouse, level)["tradeTax"]);
	}

	public float GetKingTax(int level)
	{
		return ConvertJson.ToFloat(GetLevel(TradeHouse, level)["kingTax"]);
	}

	public int GetEmbassyReinforceCapacity(int level)
	{
		return ConvertJson.ToInt32(GetLevel(Embassy, level)["reinforceCapacity"]);
	}

	public int GetHallOfWarRallyCapacity(int level)
	{
		return ConvertJson.ToInt32(GetLevel(HallOfWar, level)["rallyCapacity"]);
	}

	/// <summary>
	/// The watch tower ability this level unlocks, or -1 when it unlocks none.
	/// </summary>
	public int GetWatchTowerAbilities(int level)
	{
		object ability;
		return GetLevel(WatchTower, level).TryGetValue("watchTowerAbility", out ability) ? ConvertJson.ToInt32(ability) : -1;
	}

	/// <summary>
	/// The building's bonus of that name at the level; with cumulative, summed over levels 1 to
	/// level. For example troopAttack 1 at level 21 and 2 at level 22 gives 3 for level 22.
	/// </summary>
	public int GetTotalBonusesValue(string bonusName, int level, int buildingType, bool cumulative)
	{
		int total = 0;
		for (int l = cumulative ? 1 : level; l <= level; l++)
		{
			total += ConvertJson.ToInt32(GetLevel(buildingType, l)["bonuses"][bonusName]);
		}
		return total;
	}
}
