/*
 * Catalogue item read from JSON by Item and put in Special.
 */
using SimpleJson;

public class ItemEquipHeroPreset : Item
{
    public ItemEquipHeroPreset(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
