using UnityEngine;

/// <summary>
/// The hero's equipment items; names the sprites of an equipment item: the background of its set
/// and the item's own picture (the small icon or the large one).
/// </summary>
public class UIHeroItems : MonoBehaviour
{
	public static string GetIconBackgroundSprite(EquipmentItemDefinition itemDefinition, bool isIcon)
	{
		return "equipment_bg_" + itemDefinition.ItemGroup + (isIcon ? "_icon" : string.Empty);
	}

	public static string GetIconEquipmentSprite(string itemType, EquipmentItemDefinition itemDefinition, bool isIcon)
	{
		return "equipment_" + itemType.ToLower() + "_" + itemDefinition.ItemGroup + (isIcon ? "_icon" : string.Empty);
	}
}
