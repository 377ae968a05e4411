/*
 * Catalogue item read by the base constructor under the Treasure category.
 */
using SimpleJson;

public class ItemGold : Item
{
    public ItemGold(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Treasure)
    {
    }
}
