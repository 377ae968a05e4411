/*
 * Fills a two-table information window with either a building's per-level stats and bonuses or the
 * hero's city and army boosts. ShowInformation stores the building type and clears both
 * InformationViews. DisplayBuildingInformation then sets the description and column headers, and
 * DisplayDetails and DisplayBonuses add one row per level. ShowHeroBoosts runs DisplayHeroSkills
 * twice: kind 0 goes into detailsView and kind 1 into bonusesView. ShowPresetHeroBoosts first sets
 * a preset slot and flag, and OnDisable clears them. Each DisplayHeroSkills call can rebuild the
 * shared GameManager.Instance.equipmentSkills from the equipped items or the chosen preset's
 * items, then merges those sums with the hero's skill values.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIBuildingInformationOverlay : MonoBehaviour
{
	private void Awake()
	{
	}

	/// <summary>
	/// Opens the panel and fills both tables. Values come from current equipment unless
	/// ShowPresetHeroBoosts has set isPreset beforehand.
	/// </summary>
	public void ShowHeroBoosts()
	{
		UIWindow.Show(base.GetComponent<UIPanel>(), false);
		windowTitle.text = ScriptLocalization.LordBoosts;
		windowDescription.text = ScriptLocalization.Get("LordBonusesInfo");
		// The description goes through I2's ApplyRTLfix only when the current language is
		// right-to-left.
		if (LocalizationManager.IsRight2Left)
		{
			windowDescription.text = LocalizationManager.ApplyRTLfix(windowDescription.text, 40, true);
		}
		// Each of the two calls recomputes the equipment bonuses before building its own table.
		DisplayHeroSkills(0, detailsView);
		DisplayHeroSkills(1, bonusesView);
	}

	/// <summary>
	/// The slot and flag must be set before ShowHeroBoosts so UpdateEquipementSkills takes the
	/// preset path. They stay set until OnDisable runs.
	/// </summary>
	public void ShowPresetHeroBoosts(int slot)
	{
		this.presetSlot = slot;
		this.isPreset = true;
		this.ShowHeroBoosts();
	}

	/// <summary>
	/// Builds one table of hero boosts for a single kind: one row per skill group, with the
	/// matching equipment bonus added where there is one. Leftover equipment bonuses are then
	/// appended, filtered differently for the army and city kinds.
	/// </summary>
	private void DisplayHeroSkills(int Kind, InformationView displayView)
	{
		displayView.EmptyList();
		// Must run before equipmentSkills is read below, because it can replace
		// GameManager.Instance.equipmentSkills with a new dictionary. Reading first would keep a
		// reference to the old one.
		UpdateEquipementSkills();
		displayView.SwitchActive(true);
		displayView.SetupTableView((Kind == 0) ? ScriptLocalization.CityBonuses : ScriptLocalization.ArmyBonuses);
		// Each group becomes one pair: the group's rank-1 entry supplies the label, and the value
		// is the sum of GetSkillReward over every skill in the group at the hero's current level,
		// read from the preset slot when isPreset. For example, skills in one group rewarding 2, 3
		// and 0 give a row value of 5.
		IEnumerable<TypeValuePair<KeyValuePair<HeroSkillTypes.Type, HeroSkillTypes.HeroSkillDetail>, float>> skillGroups = from g in HeroSkillTypes.HeroSkillDetails.Where(x => x.Value.Kind == Kind).GroupBy(s => s.Value.Group)
			select new TypeValuePair<KeyValuePair<HeroSkillTypes.Type, HeroSkillTypes.HeroSkillDetail>, float>(g.FirstOrDefault(w => w.Value.Rank == 1), g.Sum(q => Game.Instance.HeroHandler.GetSkillReward((int)q.Key, Game.Instance.HeroHandler.Hero.GetSkillCurrentLevel((int)q.Key, isPreset, presetSlot))));
		// Materialising the query lets the loop index rows by position and reuse i as the running
		// row number afterwards.
		TypeValuePair<KeyValuePair<HeroSkillTypes.Type, HeroSkillTypes.HeroSkillDetail>, float>[] skillRows = skillGroups.ToArray();
		// This holds a reference to the shared GameManager dictionary; it is not a copy.
		Dictionary<int, float> equipmentSkills = GameManager.Instance.equipmentSkills;
		// Records equipment bonus ids already merged into a skill row, so the leftover pass below
		// does not list them again.
		List<int> foundBonuses = new List<int>();
		int i = 0;
		// i is declared outside the loop, so it ends at skillRows.Length and appended rows keep
		// counting from there.
		for (; i < skillRows.Length; i++)
		{
			float rValue = skillRows[i].rValue;
			string text = "0";
			KeyValuePair<HeroSkillTypes.Type, HeroSkillTypes.HeroSkillDetail> rType = skillRows[i].rType;
			// The equipment value is merged only when the skill has a BonusEquivalent and the
			// equipment sums contain that id. For example, a group total of 5 and an equipment
			// value of 10 shows "15%". Every other case falls through to the plain row below.
			if (rType.Value.BonusEquivalent.HasValue)
			{
				if (equipmentSkills.ContainsKey(rType.Value.BonusEquivalent.Value))
				{
					int? bonusEquivalent = rType.Value.BonusEquivalent;
					foundBonuses.Add(bonusEquivalent.Value);
					rValue += equipmentSkills[bonusEquivalent.Value];
					text = rValue + string.Empty;
					displayView.AddRow(i, skillRows[i].rType.Value.Name, text + "%");
					continue;
				}
			}
			displayView.AddRow(i, skillRows[i].rType.Value.Name, skillRows[i].rValue + "%");
		}
		// Ids of equipment bonuses that are never appended to the army table. Any other leftover
		// id is shown there.
		int[] armyHiddenBonusIds = new int[10]
		{
			3,
			2,
			1,
			7,
			5,
			6,
			12,
			4,
			26,
			28
		};
		// The city table works the other way: only these ids are appended. Because 26 and 28 are
		// in both lists, they can appear only in the city table.
		int[] cityShownBonusIds = new int[2]
		{
			26,
			28
		};
		// foundBonuses is local to this call, so a bonus merged into a city row still counts as
		// leftover when the army table is built, unless the id lists filter it.
		Dictionary<int, float> leftoverBonuses = equipmentSkills.Where(x => !foundBonuses.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
		if (Kind == 1)
		{
			foreach (KeyValuePair<int, float> item in leftoverBonuses)
			{
				// i advances even for ids that are skipped, so row numbers can have gaps.
				i++;
				if (Array.IndexOf(armyHiddenBonusIds, item.Key) == -1)
				{
					displayView.AddRow(i, Bonuses.Names[item.Key], item.Value + "%");
				}
			}
		}
		else
		{
			foreach (KeyValuePair<int, float> item in leftoverBonuses)
			{
				i++;
				if (Array.IndexOf(cityShownBonusIds, item.Key) > -1)
				{
					displayView.AddRow(i, Bonuses.Names[item.Key], item.Value + "%");
				}
			}
		}
		// The delayed refresh is a coroutine owned by this component, so it runs only while this
		// MonoBehaviour is active.
		displayView.Refresh(null);
		StartCoroutine(displayView.RefreshDelay());
	}

	/// <summary>
	/// Selects the source of equipment bonuses: a preset slot when isPreset is set, otherwise the
	/// items currently equipped.
	/// </summary>
	private void UpdateEquipementSkills()
	{
		if (isPreset)
		{
			GetPresetItemsSkills();
		}
		else
		{
			GetEquippedItemsSkills();
		}
	}

	/// <summary>
	/// Replaces the shared dictionary with a new one and sums, per bonus id, the bonuses of every
	/// equipped item at its current level. For example, two items giving id 7 values of 5 and 3
	/// yield 8.
	/// </summary>
	private void GetEquippedItemsSkills()
	{
		GameManager.Instance.equipmentSkills = new Dictionary<int, float>();
		int bonusId = 0;
		float bonusValue = 0f;
		foreach (EquipmentItemState item in Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Where(x => x.IsEquipped))
		{
			// Levels is indexed by CurrentLevel - 1, so item levels are treated as starting at 1.
			List<KeyValuePair<int, float>> bonusesList = item.GetItemDefinition().Levels[item.CurrentLevel - 1].BonusesList;
			for (int i = 0; i < bonusesList.Count; i++)
			{
				KeyValuePair<int, float> keyValuePair = bonusesList[i];
				bonusId = keyValuePair.Key;
				bonusValue = keyValuePair.Value;
				// Adding to an existing key instead of calling Add is what lets several items
				// stack the same bonus id.
				if (GameManager.Instance.equipmentSkills.ContainsKey(bonusId))
				{
					GameManager.Instance.equipmentSkills[bonusId] += bonusValue;
				}
				else
				{
					GameManager.Instance.equipmentSkills.Add(bonusId, bonusValue);
				}
			}
		}
	}

	/// <summary>
	/// A server preset takes priority over a local one. If neither exists for the slot,
	/// equipmentSkills is left holding whatever the previous call wrote.
	/// </summary>
	private void GetPresetItemsSkills()
	{
		bool hasServerPreset = Game.Instance.HeroPresets.AvailableSkillsPresets.Exists(x => x.SlotId == presetSlot);
		bool hasLocalPreset = Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.ContainsKey(presetSlot);
		if (hasServerPreset)
		{
			GetServerPresetItemsSkills();
		}
		else if (hasLocalPreset)
		{
			GetLocalPresetItemsSkills();
		}
	}

	/// <summary>
	/// Same summing as for equipped items, but limited to inventory items whose EquipmentId is a
	/// key in the server preset's AvailablePresetsSkills. IsEquipped is not checked here.
	/// </summary>
	private void GetServerPresetItemsSkills()
	{
		GameManager.Instance.equipmentSkills = new Dictionary<int, float>();
		int bonusId = 0;
		float bonusValue = 0f;
		// GetPresetItemsSkills calls this only after Exists found the slot, so this FirstOrDefault
		// finds a matching preset.
		SkillsPresetDefinition currentPreset = Game.Instance.HeroPresets.AvailableSkillsPresets.FirstOrDefault(x => x.SlotId == presetSlot);
		foreach (EquipmentItemState item in Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Where(x => x.EquipmentId == currentPreset.AvailablePresetsSkills.FirstOrDefault(y => y.Key == x.EquipmentId).Key))
		{
			List<KeyValuePair<int, float>> bonusesList = item.GetItemDefinition().Levels[item.CurrentLevel - 1].BonusesList;
			for (int i = 0; i < bonusesList.Count; i++)
			{
				KeyValuePair<int, float> keyValuePair = bonusesList[i];
				bonusId = keyValuePair.Key;
				bonusValue = keyValuePair.Value;
				if (GameManager.Instance.equipmentSkills.ContainsKey(bonusId))
				{
					GameManager.Instance.equipmentSkills[bonusId] += bonusValue;
				}
				else
				{
					GameManager.Instance.equipmentSkills.Add(bonusId, bonusValue);
				}
			}
		}
	}

	/// <summary>
	/// The local preset is a list of pairs keyed by equipment id. The dictionary indexer relies on
	/// the caller having checked ContainsKey; otherwise it would throw KeyNotFoundException.
	/// </summary>
	private void GetLocalPresetItemsSkills()
	{
		GameManager.Instance.equipmentSkills = new Dictionary<int, float>();
		int bonusId = 0;
		float bonusValue = 0f;
		List<KeyValuePair<int, int>> currentPreset = Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[presetSlot];
		foreach (EquipmentItemState item in Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Where(x => x.EquipmentId == currentPreset.FirstOrDefault(y => y.Key == x.EquipmentId).Key))
		{
			List<KeyValuePair<int, float>> bonusesList = item.GetItemDefinition().Levels[item.CurrentLevel - 1].BonusesList;
			for (int i = 0; i < bonusesList.Count; i++)
			{
				KeyValuePair<int, float> keyValuePair = bonusesList[i];
				bonusId = keyValuePair.Key;
				bonusValue = keyValuePair.Value;
				if (GameManager.Instance.equipmentSkills.ContainsKey(bonusId))
				{
					GameManager.Instance.equipmentSkills[bonusId] += bonusValue;
				}
				else
				{
					GameManager.Instance.equipmentSkills.Add(bonusId, bonusValue);
				}
			}
		}
	}

	/// <summary>
	/// Both views are hidden and emptied first, so a building with no bonus table leaves
	/// bonusesView hidden. DisplayDetails and DisplayBonuses reactivate the views they fill.
	/// </summary>
	public void ShowInformation(int buildingType)
	{
		UIWindow.Show(base.GetComponent<UIPanel>(), false);
		detailsView.SwitchActive(false);
		bonusesView.SwitchActive(false);
		detailsView.EmptyList();
		bonusesView.EmptyList();
		// Must be set before DisplayBuildingInformation, because all three display methods switch
		// on this value.
		activeBuildingType = buildingType;
		DisplayBuildingInformation();
		detailsView.Refresh(null);
		bonusesView.Refresh(null);
	}

	/// <summary>
	/// Types 1, 2, 6, 7, 8, 9 and 11 fill only the details table; the other listed types fill both
	/// tables. An unlisted type logs an error and leaves both views hidden.
	/// </summary>
	private void DisplayBuildingInformation()
	{
		windowTitle.text = ScriptLocalization.MoreInformationTitleWindow;
		switch (activeBuildingType)
		{
		case 1:
			windowDescription.text = ScriptLocalization.Get("CastleBuildingLongDescription");
			detailsView.SetupTableView(new string[3]
			{
				ScriptLocalization.MarchCapacity,
				ScriptLocalization.TotalMarches,
				ScriptLocalization.MaxAllianceHelp
			});
			DisplayDetails();
			break;
		case 4:
			windowDescription.text = ScriptLocalization.Get("VaultMoreInformationTooltip");
			detailsView.SetupTableView(new string[4]
			{
				ScriptLocalization.FoodResource,
				ScriptLocalization.IronResource,
				ScriptLocalization.StoneResource,
				ScriptLocalization.WoodResource
			});
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.VaultMoreInfoRightColumnHeader);
			DisplayBonuses();
			break;
		case 5:
			windowDescription.text = ScriptLocalization.Get("HouseMoreInformationTooltip");
			detailsView.SetupTableView(new string[3]
			{
				ScriptLocalization.HourlyIncome,
				ScriptLocalization.SilverCapacity,
				ScriptLocalization.ResearchTrainingSpeed
			});
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.AttackBonus);
			DisplayBonuses();
			break;
		case 6:
			windowDescription.text = ScriptLocalization.Get("FarmBuildingLongDescription");
			detailsView.SetupTableView(ScriptLocalization.FoodCapacity);
			DisplayDetails();
			break;
		case 8:
			windowDescription.text = ScriptLocalization.Get("IronMineBuildingLongDescription");
			detailsView.SetupTableView(ScriptLocalization.IronCapacity);
			DisplayDetails();
			break;
		case 9:
			windowDescription.text = ScriptLocalization.Get("QuarryBuildingLongDescription");
			detailsView.SetupTableView(ScriptLocalization.StoneCapacity);
			DisplayDetails();
			break;
		case 7:
			windowDescription.text = ScriptLocalization.Get("LumberCampBuildingLongDescription");
			detailsView.SetupTableView(ScriptLocalization.WoodCapacity);
			DisplayDetails();
			break;
		case 10:
			windowDescription.text = ScriptLocalization.Get("BarracksMoreInformationTooltip");
			detailsView.SetupTableView(ScriptLocalization.TrainCapacity);
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.ArmyBonuses);
			DisplayBonuses();
			break;
		case 11:
			windowDescription.text = ScriptLocalization.Get("UniversityBuildingLongDescription");
			detailsView.SetupTableView(ScriptLocalization.ResearchSpeedBonus);
			DisplayDetails();
			break;
		case 12:
			windowDescription.text = ScriptLocalization.Get("HospitalMoreInformationTooltip");
			detailsView.SetupTableView(ScriptLocalization.HealCapacity);
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.HospitalMoreInfoRighColumnHeader);
			DisplayBonuses();
			break;
		case 14:
			windowDescription.text = ScriptLocalization.Get("TradeHouseMoreInfoTooltip");
			detailsView.SetupTableView(new string[3]
			{
				ScriptLocalization.ResourceHelpCapacity,
				ScriptLocalization.TradeTax,
				ScriptLocalization.KingTax
			});
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.AdditionalBonuses);
			DisplayBonuses();
			break;
		case 16:
			windowDescription.text = ScriptLocalization.Get("GarrisonMoreInformationToolTip");
			detailsView.SetupTableView(ScriptLocalization.ReinforceCapacity);
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.ResearchTroopDefense);
			DisplayBonuses();
			break;
		case 17:
			windowDescription.text = ScriptLocalization.Get("RallyPointMoreInformationToolTip");
			detailsView.SetupTableView(ScriptLocalization.RallyCapacity);
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.AttackBonus);
			DisplayBonuses();
			break;
		case 13:
			windowDescription.text = ScriptLocalization.Get("WatchTowerMoreInfoTooptip");
			detailsView.SetupTableView(ScriptLocalization.WatchTowerAbilities);
			DisplayDetails();
			bonusesView.SetupTableView(ScriptLocalization.WatchTowerMoreInforRightColumnHeader);
			DisplayBonuses();
			break;
		case 2:
			windowDescription.text = ScriptLocalization.Get("WallsMoreInformationTooltip");
			detailsView.SetupTableView(ScriptLocalization.AttackBonus);
			DisplayDetails();
			break;
		default:
			Debug.LogError("No building type.");
			break;
		}
	}

	/// <summary>
	/// Adds one row per level from 1 to Game.constructionMaxLevel, with cells chosen by building
	/// type. Each row also receives the active tile's level. It returns true in every case.
	/// </summary>
	private bool DisplayDetails()
	{
		// b is a byte, so a constructionMaxLevel of 255 or more would make b wrap to 0 and the
		// loop would never end.
		for (byte b = 1; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
		{
			List<string> list = new List<string>();
			switch (activeBuildingType)
			{
			case 1:
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetMarchSize(b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetActiveMarchesCapacity(b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetMaxAllianceHelp(b)));
				break;
			case 4:
				// Arguments 4, 3, 1 and 2 feed the food, iron, stone and wood columns, in header
				// order.
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetVaultCapacity(4, b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetVaultCapacity(3, b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetVaultCapacity(1, b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetVaultCapacity(2, b)));
				break;
			case 5:
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.getBuildingIncome(5, b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetCapacity(5, b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("trainingSpeed", b, 5, false)));
				break;
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			case 12:
				// These types share a single capacity column, read by passing the building type
				// itself.
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetCapacity(activeBuildingType, b)));
				break;
			case 11:
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("researchSpeed", b, 11, false)));
				break;
			case 14:
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetResourceHelpCapacity(b)));
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetTradeTax(b)));
				// King tax is shown with one decimal place; the other columns are formatted as
				// whole numbers.
				list.Add(Utils.FormatNumberDecimal(Game.Instance.Requirements.ConstructionRequirements.GetKingTax(b), 1u));
				break;
			case 16:
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetEmbassyReinforceCapacity(b)));
				break;
			case 17:
				list.Add(Utils.FormatNumber(Game.Instance.Requirements.ConstructionRequirements.GetHallOfWarRallyCapacity(b)));
				break;
			case 13:
			{
				int watchTowerAbilities = Game.Instance.Requirements.ConstructionRequirements.GetWatchTowerAbilities(b);
				// A value of -1 means no ability at this level. continue skips AddRow, so only
				// levels with an ability get a row, labelled by a key built from the level, such
				// as "WatchTowerAbility3".
				if (watchTowerAbilities == -1)
				{
					continue;
				}
				list.Add(ScriptLocalization.Get("WatchTowerAbility" + b));
				break;
			}
			case 2:
			{
				// Walls show only levels 21 and above; lower levels get no row at all.
				if (b < 21)
				{
					continue;
				}
				int totalBonusesValue = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopAttack", b, activeBuildingType, true);
				list.Add(Utils.FormatNumber(totalBonusesValue) + " %");
				break;
			}
			default:
				detailsView.SwitchActive(false);
				break;
			}
			// The level is read on every pass and stays 0 when the active tile is null.
			int level = 0;
			if (GameManager.buildingTiles[GameManager.activeTileId] != null)
			{
				level = GameManager.buildingTiles[GameManager.activeTileId].Level;
			}
			detailsView.AddRow(level, b, list.ToArray());
		}
		detailsView.SwitchActive(true);
		return true;
	}

	/// <summary>
	/// Returns false and hides bonusesView for types without a bonus table. Vault gets one fixed
	/// row, barracks get rows from level 1, and every other listed type starts at level 21.
	/// </summary>
	private bool DisplayBonuses()
	{
		string text = string.Empty;
		int level = 0;
		if (GameManager.buildingTiles[GameManager.activeTileId] != null)
		{
			level = GameManager.buildingTiles[GameManager.activeTileId].Level;
		}
		switch (activeBuildingType)
		{
		case 4:
			// The vault shows a single localized row under level 21 rather than one row per level.
			bonusesView.AddRow(level, 21, ScriptLocalization.VaultTableRightColumnContent);
			break;
		case 5:
			for (byte b = 21; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
			{
				int troopAttack = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopAttack", b, activeBuildingType, true);
				text = Utils.FormatNumber(troopAttack);
				bonusesView.AddRow(level, b, text + " %");
			}
			break;
		case 10:
			for (byte b = 1; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
			{
				int troopDefense = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopDefense", b, activeBuildingType, true);
				int troopDefenseDebuff = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopDefenseDebuff", b, activeBuildingType, true);
				// A row is added when at least one value is not -1. Each part appears only if it
				// is positive, and the debuff goes on its own line. For example, defense 5 with
				// debuff -1 gives just the defense text; both 0 adds a row with empty text.
				if (troopDefense != -1 || troopDefenseDebuff != -1)
				{
					text = ((troopDefense > 0) ? (Utils.FormatNumber(troopDefense) + " % " + ScriptLocalization.ResearchTroopDefense) : string.Empty) + ((troopDefenseDebuff > 0) ? ("\n" + Utils.FormatNumber(troopDefenseDebuff) + " % " + ScriptLocalization.ResearchTroopDefenseDebuffBonus) : string.Empty);
					bonusesView.AddRow(level, b, text);
				}
			}
			break;
		case 12:
			for (byte b = 21; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
			{
				int troopHealth = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopHealth", b, activeBuildingType, true);
				text = Utils.FormatNumber(troopHealth);
				bonusesView.AddRow(level, b, text + " %");
			}
			break;
		case 14:
			for (byte b = 21; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
			{
				int tradeMarchSpeed = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("tradeMarchSpeed", b, activeBuildingType, true);
				int gatheringSpeed = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("gatheringSpeed", b, activeBuildingType, true);
				int troopLoad = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopLoad", b, activeBuildingType, true);
				int goldGathering = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("goldGathering", b, activeBuildingType, true);
				// Same rule as the barracks, applied to four values: a row is added if any value
				// is not -1, and only positive values produce text.
				if (tradeMarchSpeed != -1 || gatheringSpeed != -1 || troopLoad != -1 || goldGathering != -1)
				{
					text = ((tradeMarchSpeed > 0) ? (Utils.FormatNumber(tradeMarchSpeed) + " % " + ScriptLocalization.HeroSkillTradeMarchSpeed) : string.Empty) + ((gatheringSpeed > 0) ? ("\n" + Utils.FormatNumber(gatheringSpeed) + " % " + ScriptLocalization.ResearchGathering) : string.Empty) + ((troopLoad > 0) ? ("\n" + Utils.FormatNumber(troopLoad) + " % " + ScriptLocalization.ResearchTroopLoad) : string.Empty) + ((goldGathering > 0) ? ("\n" + Utils.FormatNumber(goldGathering) + " % " + ScriptLocalization.ResearchGoldGathering) : string.Empty);
					bonusesView.AddRow(level, b, text);
				}
			}
			break;
		case 16:
			for (byte b = 21; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
			{
				int troopDefense = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopDefense", b, activeBuildingType, true);
				text = Utils.FormatNumber(troopDefense);
				bonusesView.AddRow(level, b, text + " %");
			}
			break;
		case 17:
			for (byte b = 21; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
			{
				int troopAttack = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopAttack", b, activeBuildingType, true);
				text = Utils.FormatNumber(troopAttack);
				bonusesView.AddRow(level, b, text + " %");
			}
			break;
		case 13:
			for (byte b = 21; b <= Game.constructionMaxLevel; b = (byte)(b + 1))
			{
				int troopAttackDebuff = Game.Instance.Requirements.ConstructionRequirements.GetTotalBonusesValue("troopAttackDebuffInDefense", b, activeBuildingType, true);
				text = Utils.FormatNumber(troopAttackDebuff);
				bonusesView.AddRow(level, b, text + " %");
			}
			break;
		// Types without a bonus column hide the right table and report false.
		default:
			bonusesView.SwitchActive(false);
			return false;
		}
		bonusesView.SwitchActive(true);
		return true;
	}

	/// <summary>
	/// Clears the preset state so the next opening without a preset shows live equipment.
	/// </summary>
	private void OnDisable()
	{
		presetSlot = 0;
		isPreset = false;
	}

	[Header("Components")]
	public UILabel windowTitle;

	public UILabel windowDescription;

	public InformationView detailsView;

	public InformationView bonusesView;

	/// <summary>
	/// Set only by ShowInformation and read by all three building display methods. The inspector
	/// shows it read-only.
	/// </summary>
	[Header("Debug")]
	[ReadOnly]
	[SerializeField]
	private int activeBuildingType;

	/// <summary>
	/// Preset slot used by the preset lookups and by GetSkillCurrentLevel. It matters only while
	/// isPreset is true.
	/// </summary>
	private int presetSlot;

	private bool isPreset;
}
