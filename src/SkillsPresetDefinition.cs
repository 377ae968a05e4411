using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// A saved lord preset, and the holder of the presets being edited. A saved one (from the server)
/// has its SlotId and AvailablePresetsSkills pairs: skill id to level for a skills preset,
/// equipment id to equipment slot for an equipment preset. Server JSON:
/// {"slot": int, "name": string, "preset": {"id": int, ...}}.
/// The edit holder (HeroPresets.SkillsPresetDefinition) keeps per preset slot the skill levels
/// chosen so far (LocalSkillsPresets) and the skill points left (RemainingSkillPoints).
/// </summary>
public class SkillsPresetDefinition
{
	public int SlotId { get; private set; }
	public List<KeyValuePair<int, int>> AvailablePresetsSkills { get; private set; }

	public Dictionary<int, List<KeyValuePair<int, int>>> LocalSkillsPresets { get; private set; }
	public Dictionary<int, int> RemainingSkillPoints { get; private set; }

	public SkillsPresetDefinition()
	{
		AvailablePresetsSkills = new List<KeyValuePair<int, int>>();
		LocalSkillsPresets = new Dictionary<int, List<KeyValuePair<int, int>>>();
		RemainingSkillPoints = new Dictionary<int, int>();
	}

	public SkillsPresetDefinition(JSONNode json)
		: this()
	{
		SlotId = ConvertJson.ToInt32(json["slot"]);
		foreach (KeyValuePair<string, JSONNode> pair in json["preset"].NodesWithKeys)
		{
			AvailablePresetsSkills.Add(new KeyValuePair<int, int>(ConvertJson.ToInt32(pair.Key), ConvertJson.ToInt32(pair.Value)));
		}
	}
}
