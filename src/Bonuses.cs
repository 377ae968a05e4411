using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;

/// <summary>
/// The player's bonuses in percent, by Bonuses.Type id, and the real values they give. The server
/// sends the city's totals (research, buildings, boosts, VIP): {"typeId": percent, ...}. The lord's
/// own bonuses (equipped items and skills) count only for a march the lord goes with.
/// </summary>
public class Bonuses
{
	public enum Type
	{
		TroopAttack = 1,
		TroopDefense = 2,
		TroopHealth = 3,
		TroopAttackDebuff = 4,
		TroopDefenseDebuff = 5,
		TroopHealthDebuff = 6,
		MarchSize = 7,
		MarchSpeed = 8,
		TroopLoad = 9,
		InfantryAttack = 10,
		InfantryDefense = 11,
		RallyCapacity = 12,
		RangedAttack = 13,
		RangedDefense = 14,
		CavalryAttack = 15,
		CavalryDefense = 16,
		SiegeAttack = 17,
		SiegeDefense = 18,
		TrainingSpeed = 19,
		HealingSpeed = 20,
		UpkeepReduction = 21,
		GatheringSpeed = 22,
		FoodProduction = 23,
		WoodProduction = 24,
		StoneProduction = 25,
		ConstructionSpeed = 26,
		IronProduction = 27,
		ResearchSpeed = 28,
		SilverProduction = 29,
		GatheringMarchSpeed = 30,
		MonsterMarchSpeed = 31,
		TradeMarchSpeed = 32,
	}

	/// <summary>
	/// Display names in the current language, indexed by id (term "Bonus" + type name, e.g.
	/// "BonusTroopAttack"). Index 0 is empty.
	/// </summary>
	public static string[] Names
	{
		get
		{
			string[] names = new string[Enum.GetValues(typeof(Type)).Cast<int>().Max() + 1];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = Enum.IsDefined(typeof(Type), i) ? I2.Loc.ScriptLocalization.Get("Bonus" + (Type)i) : string.Empty;
			}
			return names;
		}
	}

	private Dictionary<int, float> m_Values = new Dictionary<int, float>();

	public Bonuses()
	{
	}

	public Bonuses(JSONNode bonuses)
	{
		foreach (KeyValuePair<string, JSONNode> bonus in bonuses.NodesWithKeys)
		{
			m_Values[ConvertJson.ToInt32(bonus.Key)] = ConvertJson.ToFloat(bonus.Value);
		}
	}

	private float GetValue(Type type, bool lord = false)
	{
		float value;
		m_Values.TryGetValue((int)type, out value);
		return lord ? value + GetLordValue(type) : value;
	}

	/// <summary>
	/// The lord's equipped items plus every learned skill whose BonusEquivalent is this type.
	/// </summary>
	private float GetLordValue(Type type)
	{
		float value = Game.Instance.HeroCurrentEquipment.GetEquippedBonus(type);
		Hero hero = Game.Instance.HeroHandler.Hero;
		if (hero.SkillCurrentLevels != null)
		{
			foreach (KeyValuePair<HeroSkillTypes.Type, HeroSkillTypes.HeroSkillDetail> skill in HeroSkillTypes.HeroSkillDetails)
			{
				if (skill.Value.BonusEquivalent == (int)type)
				{
					value += Game.Instance.HeroHandler.GetSkillReward((int)skill.Key, hero.GetSkillCurrentLevel((int)skill.Key));
				}
			}
		}
		return value;
	}

	/// <summary>
	/// A speed bonus divides the time: 3600 s with 20% gives 3000 s, rounded up.
	/// </summary>
	private static int GetSpedUpTime(int time, float speedBonus)
	{
		return (int)Math.Ceiling(time / (1f + speedBonus / 100f));
	}

	public int GetResearchRealTime(int time)
	{
		return GetSpedUpTime(time, GetValue(Type.ResearchSpeed));
	}

	public int GetTrainingRealTime(int time)
	{
		return GetSpedUpTime(time, GetValue(Type.TrainingSpeed));
	}

	/// <summary>
	/// 1000 troops with a 15% march size bonus give 1150.
	/// </summary>
	public uint GetRealMarchSize(uint marchSize, bool lordInMarch)
	{
		return (uint)Math.Floor(marchSize * (1f + GetValue(Type.MarchSize, lordInMarch) / 100f));
	}

	/// <summary>
	/// Resources the troops can carry: 5000 with a 10% load bonus gives 5500.
	/// </summary>
	public int GetRealTroopLoad(int load, bool lordInMarch)
	{
		return (int)Math.Floor(load * (1f + GetValue(Type.TroopLoad, lordInMarch) / 100f));
	}

	/// <summary>
	/// How many troops of the given load carry resourceQuantity (the inverse of GetRealTroopLoad),
	/// not rounded.
	/// </summary>
	public float GetRealTroopFromLoad(int resourceQuantity, float troopLoad, bool lordInMarch)
	{
		return resourceQuantity / (troopLoad * (1f + GetValue(Type.TroopLoad, lordInMarch) / 100f));
	}

	/// <summary>
	/// The march speed bonus, plus the gathering, monster or trade march speed bonus for those
	/// marches: speed 10 with 20% gives 12.
	/// </summary>
	public float GetMarchRealSpeed(float speed, bool lordInMarch, March.Type marchType)
	{
		float bonus = GetValue(Type.MarchSpeed, lordInMarch);
		switch (marchType)
		{
			case March.Type.Gather:
				bonus += GetValue(Type.GatheringMarchSpeed, lordInMarch);
				break;
			case March.Type.AttackMonster:
				bonus += GetValue(Type.MonsterMarchSpeed, lordInMarch);
				break;
			case March.Type.Trade:
				bonus += GetValue(Type.TradeMarchSpeed, lordInMarch);
				break;
		}
		return speed * (1f + bonus / 100f);
	}
}
