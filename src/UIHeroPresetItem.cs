using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A hero preset slot; equipping it puts on the preset's equipment (equipment id -> slot) and takes
/// off every other item.
/// </summary>
public class UIHeroPresetItem : MonoBehaviour
{
	public void EquipPresetItems(int presetSlot)
	{
		// The preset as edited here, otherwise as saved on the server; a slot without equipment keeps what is worn.
		Dictionary<int, int> preset;
		if (!Game.Instance.HeroPresets.LocalEquipmentPresets.TryGetValue(presetSlot, out preset))
		{
			SkillsPresetDefinition saved = Game.Instance.HeroPresets.AvailableEquipmentPresets.Find(x => x.SlotId == presetSlot);
			if (saved == null)
			{
				return;
			}
			preset = saved.AvailablePresetsSkills.ToDictionary(x => x.Key, x => x.Value);
		}
		foreach (EquipmentItemState itemState in Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems)
		{
			int slotId;
			if (preset.TryGetValue(itemState.EquipmentId, out slotId))
			{
				itemState.SlotId = slotId;
				itemState.Equip();
			}
			else
			{
				itemState.Unequip();
			}
		}
	}
}
