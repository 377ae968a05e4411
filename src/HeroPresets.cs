using System.Collections.Generic;

/// <summary>
/// The lord's presets (Game.HeroPresets): the saved skills and equipment presets from the server,
/// and the ones being edited locally, by preset slot. LocalEquipmentPresets maps a slot to
/// equipment id -> equipment slot.
/// </summary>
public class HeroPresets
{
	public List<SkillsPresetDefinition> AvailableSkillsPresets { get; private set; }
	public List<SkillsPresetDefinition> AvailableEquipmentPresets { get; private set; }
	public SkillsPresetDefinition SkillsPresetDefinition { get; private set; }
	public Dictionary<int, Dictionary<int, int>> LocalEquipmentPresets { get; private set; }

	public HeroPresets()
	{
		AvailableSkillsPresets = new List<SkillsPresetDefinition>();
		AvailableEquipmentPresets = new List<SkillsPresetDefinition>();
		SkillsPresetDefinition = new SkillsPresetDefinition();
		LocalEquipmentPresets = new Dictionary<int, Dictionary<int, int>>();
	}
}
