/*
 * Catalogue item that adds no fields and is filed under Special.
 */
using SimpleJson;

public class ItemResetHeroPreset : Item
{
    public ItemResetHeroPreset(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
