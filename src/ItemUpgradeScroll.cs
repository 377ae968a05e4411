/*
 * Catalogue item read from JSON by Item and put in Special.
 */
using SimpleJson;

public class ItemUpgradeScroll : Item
{
    public ItemUpgradeScroll(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
