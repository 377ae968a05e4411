/*
 * Catalogue item whose constructor files it under the Special category.
 */
using SimpleJson;

public class ItemVipItem : Item
{
    public ItemVipItem(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
