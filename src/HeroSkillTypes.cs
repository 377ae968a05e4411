/*
 * Holds a fixed catalogue that maps each lord skill to its kind, group, rank, localization term
 * and optional bonus id. A caller turns a server skill id into a Type, then indexes
 * HeroSkillDetails to get that skill's HeroSkillDetail. The whole table is filled once, when the
 * class is first used, by the static initializer. Nothing else in the class changes it. Name is
 * not stored as text: it is looked up from the term each time it is read, so it follows the
 * language currently active in I2 Localization.
 */
using System.Collections.Generic;

/// <summary>
/// The lord's skill catalogue. A Type's number is the skill id the server uses (hero "skills"
/// levels, skill details, skill points). Kind 0 skills boost the city, Kind 1 the army; the ranks
/// of a Group are the steps of one skill line, named by the term "HeroSkill" + type name.
/// BonusEquivalent is the Bonuses.Type id the skill adds to, if any.
/// </summary>
public static class HeroSkillTypes
{
	/// <summary>
	/// Values run from 1 to 60 with no gaps and none at 0. Casting an int outside 1..60 gives a
	/// Type with no entry in HeroSkillDetails, so indexing the dictionary with it throws
	/// KeyNotFoundException, while TryGetValue returns false.
	/// </summary>
	public enum Type
	{
		/// <summary>
		/// Ranks of one line share a name stem, and the number suffix matches the rank. For
		/// example, FoodProduction, FoodProduction2 and FoodProduction3 (ids 1, 2 and 3) are ranks
		/// 1, 2 and 3 of group 1.
		/// </summary>
		FoodProduction = 1,
		FoodProduction2 = 2,
		FoodProduction3 = 3,
		WoodProduction = 4,
		WoodProduction2 = 5,
		WoodProduction3 = 6,
		StoneProduction = 7,
		StoneProduction2 = 8,
		StoneProduction3 = 9,
		IronProduction = 10,
		IronProduction2 = 11,
		IronProduction3 = 12,
		SilverProduction = 13,
		SilverProduction2 = 14,
		SilverProduction3 = 15,
		/// <summary>
		/// Construction and the lines up to TrapBuilding2 have only two ranks, so their ids step by
		/// two per line rather than three.
		/// </summary>
		Construction = 16,
		Construction2 = 17,
		Research = 18,
		Research2 = 19,
		Gathering = 20,
		Gathering2 = 21,
		TroopTraining = 22,
		TroopTraining2 = 23,
		/// <summary>
		/// The TrapBuilding line maps to no Bonuses.Type, so its BonusEquivalent is null at both
		/// ranks.
		/// </summary>
		TrapBuilding = 24,
		TrapBuilding2 = 25,
		/// <summary>
		/// From UpkeepReduction to AllResources, each line has a single rank, so every id here
		/// opens a new group (groups 11 to 14).
		/// </summary>
		UpkeepReduction = 26,
		TradeMarchSpeed = 27,
		ResourceCapacity = 28,
		AllResources = 29,
		/// <summary>
		/// Kind switches here. Ids 1 to 29 (groups 1 to 14) are Kind 0, and from this id (group 15)
		/// to the end everything is Kind 1.
		/// </summary>
		TroopAttack = 30,
		TroopAttack2 = 31,
		TroopDefense = 32,
		TroopDefense2 = 33,
		TroopHealth = 34,
		TroopHealth2 = 35,
		InfantryAttack = 36,
		InfantryAttack2 = 37,
		InfantryDefense = 38,
		/// <summary>
		/// InfantryHealth, RangedHealth and CavalryHealth have no matching Bonuses.Type, unlike the
		/// attack and defense lines beside them.
		/// </summary>
		InfantryHealth = 39,
		RangedAttack = 40,
		RangedAttack2 = 41,
		RangedDefense = 42,
		RangedHealth = 43,
		CavalryAttack = 44,
		CavalryAttack2 = 45,
		CavalryDefense = 46,
		CavalryHealth = 47,
		SiegeAttack = 48,
		SiegeAttack2 = 49,
		TrapAttack = 50,
		TrapAttack2 = 51,
		MarchSize = 52,
		MarchSpeed = 53,
		MonsterMarchSpeed = 54,
		TroopLoad = 55,
		/// <summary>
		/// The three debuff skills each map to their own Bonuses.Type debuff id, one rank apiece
		/// (groups 33 to 35).
		/// </summary>
		TroopAttackDebuff = 56,
		TroopDefenseDebuff = 57,
		TroopHealthDebuff = 58,
		/// <summary>
		/// Both rally skills, like the trap attack line, carry a null BonusEquivalent.
		/// </summary>
		RallyTroopAttack = 59,
		RallyMarchSpeedDebuff = 60,
	}

	/// <summary>
	/// All properties have private setters and only the constructor assigns them, so a detail
	/// cannot change after the table is built.
	/// </summary>
	public class HeroSkillDetail
	{
		public int Kind { get; private set; }
		public int Group { get; private set; }
		public int Rank { get; private set; }
		/// <summary>
		/// Holds the Bonuses.Type value cast to int, or null when the skill adds to no bonus.
		/// Callers must check HasValue before using it.
		/// </summary>
		public int? BonusEquivalent { get; private set; }
		/// <summary>
		/// Keeps the untranslated localization term, which Name resolves on demand.
		/// </summary>
		private string m_NameTerm;

		/// <summary>
		/// Arguments are stored as given, with no checks; the catalogue below is the only place in
		/// this class that creates instances.
		/// </summary>
		public HeroSkillDetail(int kind, int group, int rank, string nameTerm, int? bonusEquivalent)
		{
			Kind = kind;
			Group = group;
			Rank = rank;
			m_NameTerm = nameTerm;
			BonusEquivalent = bonusEquivalent;
		}

		public string Name
		{
			// ScriptLocalization.Get runs on every read and its result is not cached, so the
			// returned text reflects the language set at the time of the call.
			get { return I2.Loc.ScriptLocalization.Get(m_NameTerm); }
		}
	}

	/// <summary>
	/// Holds exactly one entry for each of the 60 Type values. The collection initializer calls
	/// Add, so a repeated key would throw during static initialization and make the class unusable.
	/// For example, Type.Gathering2 (id 21) resolves to Kind 0, Group 8, Rank 2 and BonusEquivalent
	/// Bonuses.Type.GatheringSpeed, the same bonus as rank 1 of that line.
	/// </summary>
	public static readonly Dictionary<Type, HeroSkillDetail> HeroSkillDetails = new Dictionary<Type, HeroSkillDetail>
	{
		{ Type.FoodProduction, new HeroSkillDetail(0, 1, 1, "HeroSkillFoodProduction", (int)Bonuses.Type.FoodProduction) },
		{ Type.FoodProduction2, new HeroSkillDetail(0, 1, 2, "HeroSkillFoodProduction2", (int)Bonuses.Type.FoodProduction) },
		{ Type.FoodProduction3, new HeroSkillDetail(0, 1, 3, "HeroSkillFoodProduction3", (int)Bonuses.Type.FoodProduction) },
		{ Type.WoodProduction, new HeroSkillDetail(0, 2, 1, "HeroSkillWoodProduction", (int)Bonuses.Type.WoodProduction) },
		{ Type.WoodProduction2, new HeroSkillDetail(0, 2, 2, "HeroSkillWoodProduction2", (int)Bonuses.Type.WoodProduction) },
		{ Type.WoodProduction3, new HeroSkillDetail(0, 2, 3, "HeroSkillWoodProduction3", (int)Bonuses.Type.WoodProduction) },
		{ Type.StoneProduction, new HeroSkillDetail(0, 3, 1, "HeroSkillStoneProduction", (int)Bonuses.Type.StoneProduction) },
		{ Type.StoneProduction2, new HeroSkillDetail(0, 3, 2, "HeroSkillStoneProduction2", (int)Bonuses.Type.StoneProduction) },
		{ Type.StoneProduction3, new HeroSkillDetail(0, 3, 3, "HeroSkillStoneProduction3", (int)Bonuses.Type.StoneProduction) },
		{ Type.IronProduction, new HeroSkillDetail(0, 4, 1, "HeroSkillIronProduction", (int)Bonuses.Type.IronProduction) },
		{ Type.IronProduction2, new HeroSkillDetail(0, 4, 2, "HeroSkillIronProduction2", (int)Bonuses.Type.IronProduction) },
		{ Type.IronProduction3, new HeroSkillDetail(0, 4, 3, "HeroSkillIronProduction3", (int)Bonuses.Type.IronProduction) },
		{ Type.SilverProduction, new HeroSkillDetail(0, 5, 1, "HeroSkillSilverProduction", (int)Bonuses.Type.SilverProduction) },
		{ Type.SilverProduction2, new HeroSkillDetail(0, 5, 2, "HeroSkillSilverProduction2", (int)Bonuses.Type.SilverProduction) },
		{ Type.SilverProduction3, new HeroSkillDetail(0, 5, 3, "HeroSkillSilverProduction3", (int)Bonuses.Type.SilverProduction) },
		{ Type.Construction, new HeroSkillDetail(0, 6, 1, "HeroSkillConstruction", (int)Bonuses.Type.ConstructionSpeed) },
		{ Type.Construction2, new HeroSkillDetail(0, 6, 2, "HeroSkillConstruction2", (int)Bonuses.Type.ConstructionSpeed) },
		{ Type.Research, new HeroSkillDetail(0, 7, 1, "HeroSkillResearch", (int)Bonuses.Type.ResearchSpeed) },
		{ Type.Research2, new HeroSkillDetail(0, 7, 2, "HeroSkillResearch2", (int)Bonuses.Type.ResearchSpeed) },
		{ Type.Gathering, new HeroSkillDetail(0, 8, 1, "HeroSkillGathering", (int)Bonuses.Type.GatheringSpeed) },
		{ Type.Gathering2, new HeroSkillDetail(0, 8, 2, "HeroSkillGathering2", (int)Bonuses.Type.GatheringSpeed) },
		{ Type.TroopTraining, new HeroSkillDetail(0, 9, 1, "HeroSkillTroopTraining", (int)Bonuses.Type.TrainingSpeed) },
		{ Type.TroopTraining2, new HeroSkillDetail(0, 9, 2, "HeroSkillTroopTraining2", (int)Bonuses.Type.TrainingSpeed) },
		{ Type.TrapBuilding, new HeroSkillDetail(0, 10, 1, "HeroSkillTrapBuilding", null) },
		{ Type.TrapBuilding2, new HeroSkillDetail(0, 10, 2, "HeroSkillTrapBuilding2", null) },
		{ Type.UpkeepReduction, new HeroSkillDetail(0, 11, 1, "HeroSkillUpkeepReduction", (int)Bonuses.Type.UpkeepReduction) },
		{ Type.TradeMarchSpeed, new HeroSkillDetail(0, 12, 1, "HeroSkillTradeMarchSpeed", (int)Bonuses.Type.TradeMarchSpeed) },
		{ Type.ResourceCapacity, new HeroSkillDetail(0, 13, 1, "HeroSkillResourceCapacity", null) },
		{ Type.AllResources, new HeroSkillDetail(0, 14, 1, "HeroSkillAllResources", null) },
		{ Type.TroopAttack, new HeroSkillDetail(1, 15, 1, "HeroSkillTroopAttack", (int)Bonuses.Type.TroopAttack) },
		{ Type.TroopAttack2, new HeroSkillDetail(1, 15, 2, "HeroSkillTroopAttack2", (int)Bonuses.Type.TroopAttack) },
		{ Type.TroopDefense, new HeroSkillDetail(1, 16, 1, "HeroSkillTroopDefense", (int)Bonuses.Type.TroopDefense) },
		{ Type.TroopDefense2, new HeroSkillDetail(1, 16, 2, "HeroSkillTroopDefense2", (int)Bonuses.Type.TroopDefense) },
		{ Type.TroopHealth, new HeroSkillDetail(1, 17, 1, "HeroSkillTroopHealth", (int)Bonuses.Type.TroopHealth) },
		{ Type.TroopHealth2, new HeroSkillDetail(1, 17, 2, "HeroSkillTroopHealth2", (int)Bonuses.Type.TroopHealth) },
		{ Type.InfantryAttack, new HeroSkillDetail(1, 18, 1, "HeroSkillInfantryAttack", (int)Bonuses.Type.InfantryAttack) },
		{ Type.InfantryAttack2, new HeroSkillDetail(1, 18, 2, "HeroSkillInfantryAttack2", (int)Bonuses.Type.InfantryAttack) },
		{ Type.InfantryDefense, new HeroSkillDetail(1, 19, 1, "HeroSkillInfantryDefense", (int)Bonuses.Type.InfantryDefense) },
		{ Type.InfantryHealth, new HeroSkillDetail(1, 20, 1, "HeroSkillInfantryHealth", null) },
		{ Type.RangedAttack, new HeroSkillDetail(1, 21, 1, "HeroSkillRangedAttack", (int)Bonuses.Type.RangedAttack) },
		{ Type.RangedAttack2, new HeroSkillDetail(1, 21, 2, "HeroSkillRangedAttack2", (int)Bonuses.Type.RangedAttack) },
		{ Type.RangedDefense, new HeroSkillDetail(1, 22, 1, "HeroSkillRangedDefense", (int)Bonuses.Type.RangedDefense) },
		{ Type.RangedHealth, new HeroSkillDetail(1, 23, 1, "HeroSkillRangedHealth", null) },
		{ Type.CavalryAttack, new HeroSkillDetail(1, 24, 1, "HeroSkillCavalryAttack", (int)Bonuses.Type.CavalryAttack) },
		{ Type.CavalryAttack2, new HeroSkillDetail(1, 24, 2, "HeroSkillCavalryAttack2", (int)Bonuses.Type.CavalryAttack) },
		{ Type.CavalryDefense, new HeroSkillDetail(1, 25, 1, "HeroSkillCavalryDefense", (int)Bonuses.Type.CavalryDefense) },
		{ Type.CavalryHealth, new HeroSkillDetail(1, 26, 1, "HeroSkillCavalryHealth", null) },
		{ Type.SiegeAttack, new HeroSkillDetail(1, 27, 1, "HeroSkillSiegeAttack", (int)Bonuses.Type.SiegeAttack) },
		{ Type.SiegeAttack2, new HeroSkillDetail(1, 27, 2, "HeroSkillSiegeAttack2", (int)Bonuses.Type.SiegeAttack) },
		{ Type.TrapAttack, new HeroSkillDetail(1, 28, 1, "HeroSkillTrapAttack", null) },
		{ Type.TrapAttack2, new HeroSkillDetail(1, 28, 2, "HeroSkillTrapAttack2", null) },
		{ Type.MarchSize, new HeroSkillDetail(1, 29, 1, "HeroSkillMarchSize", (int)Bonuses.Type.MarchSize) },
		{ Type.MarchSpeed, new HeroSkillDetail(1, 30, 1, "HeroSkillMarchSpeed", (int)Bonuses.Type.MarchSpeed) },
		{ Type.MonsterMarchSpeed, new HeroSkillDetail(1, 31, 1, "HeroSkillMonsterMarchSpeed", (int)Bonuses.Type.MonsterMarchSpeed) },
		{ Type.TroopLoad, new HeroSkillDetail(1, 32, 1, "HeroSkillTroopLoad", (int)Bonuses.Type.TroopLoad) },
		{ Type.TroopAttackDebuff, new HeroSkillDetail(1, 33, 1, "HeroSkillTroopAttackDebuff", (int)Bonuses.Type.TroopAttackDebuff) },
		{ Type.TroopDefenseDebuff, new HeroSkillDetail(1, 34, 1, "HeroSkillTroopDefenseDebuff", (int)Bonuses.Type.TroopDefenseDebuff) },
		{ Type.TroopHealthDebuff, new HeroSkillDetail(1, 35, 1, "HeroSkillTroopHealthDebuff", (int)Bonuses.Type.TroopHealthDebuff) },
		{ Type.RallyTroopAttack, new HeroSkillDetail(1, 36, 1, "HeroSkillRallyTroopAttack", null) },
		{ Type.RallyMarchSpeedDebuff, new HeroSkillDetail(1, 37, 1, "HeroSkillRallyMarchSpeedDebuff", null) },
	};
}
