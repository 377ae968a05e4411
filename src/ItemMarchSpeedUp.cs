/*
 * Catalogue item read from JSON by Item, placed under War.
 */
using SimpleJson;

public class ItemMarchSpeedUp : Item
{
    public ItemMarchSpeedUp(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.War)
    {
    }
}
