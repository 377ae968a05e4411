using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hero preset slot; equipping it puts on the preset's equipment (equipment id -> slot) and takes
/// off every other item.
/// </summary>
public class UIHeroPresetItem : MonoBehaviour
{
	public void EquipPresetItems(int presetSlot)
	{
		Dictionary<int, int> preset;
		if (!Game.Instance.HeroPresets.LocalEquipmentPresets.TryGetValue(presetSlot, out preset))
		{
			preset = new Dictionary<int, int>();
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
