/*
 * Catalogue item whose constructor places it in the Special category.
 */
using SimpleJson;

public class ItemResetHeroSkills : Item
{
    public ItemResetHeroSkills(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
