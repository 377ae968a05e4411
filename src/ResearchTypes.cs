using System;
using System.Linq;

/// <summary>
/// The research catalogue. A Type's number is its id on the server ("onRefreshResearches" keys,
/// research requests) and its index in Game.Researches; its name is "Category_Name", the display
/// name is the term "Research" + Name.
/// </summary>
public static class ResearchTypes
{
	// The research window opens on the military researches only.
	public enum Category
	{
		Military,
	}

	public enum Type
	{
		Economy_FoodProduction = 1,
		Economy_WoodProduction = 2,
		Economy_StoneProduction = 3,
		Economy_IronProduction = 4,
		Economy_Construction = 5,
		Economy_Gathering = 6,
		Economy_GatheringMarchSpeed = 7,
		Economy_GoldGathering = 8,
		Economy_TroopLoad = 9,
		Economy_AdvancedVault = 10,
		Economy_Scouting = 11,
		Economy_MarchSlot = 12,
		Economy_MarchPreset = 13,
		Economy_EquipmentSlot = 14,
		Economy_EquipmentSkillPreset = 15,
		Military_TrainingSpeed = 16,
		Military_Pikemen = 17,
		Military_Longbowmen = 18,
		Military_HeavyCavalry = 19,
		Military_Ballista = 20,
		Military_ArmoredSwordsmen = 21,
		Military_Crossbowmen = 22,
		Military_Templars = 23,
		Military_Catapult = 24,
		Military_RoyalGuard = 25,
		Military_Musketeers = 26,
		Military_WarElephants = 27,
		Military_Trebuchet = 28,
		Combat_TroopAttack = 29,
		Combat_TroopDefense = 30,
		Combat_TroopHealth = 31,
		Combat_InfantryAttack = 32,
		Combat_InfantryDefense = 33,
		Combat_RangedAttack = 34,
		Combat_RangedDefense = 35,
		Combat_CavalryAttack = 36,
		Combat_CavalryDefense = 37,
		Combat_SiegeAttack = 38,
		Combat_SiegeDefense = 39,
		Combat_TroopAttackDebuff = 40,
		Combat_TroopDefenseDebuff = 41,
		Combat_TroopHealthDebuff = 42,
		Combat_MarchSpeed = 43,
		Combat_MonsterMarchSpeed = 44,
		Combat_AttackRallyCapacity = 45,
		Combat_WonderRallyCapacity = 46,
	}

	/// <summary>
	/// One more than the largest id, the size of Game.Researches.
	/// </summary>
	public static readonly int Count = Enum.GetValues(typeof(Type)).Cast<int>().Max() + 1;

	/// <summary>
	/// Indexed by id; for example stringId[17] is "Military_Pikemen". Index 0 is empty.
	/// </summary>
	public static readonly string[] stringId = Enumerable.Range(0, Count).Select(id => Enum.IsDefined(typeof(Type), id) ? ((Type)id).ToString() : string.Empty).ToArray();

	/// <summary>
	/// Display names in the current language, indexed by id.
	/// </summary>
	public static string[] names
	{
		get { return stringId.Select(id => id.Length == 0 ? string.Empty : I2.Loc.ScriptLocalization.Get("Research" + id.Substring(id.IndexOf('_') + 1))).ToArray(); }
	}
}
