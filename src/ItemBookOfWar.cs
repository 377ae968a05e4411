/*
 * Catalogue item whose constructor only files it under the War category.
 */
using SimpleJson;

public class ItemBookOfWar : Item
{
    public ItemBookOfWar(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.War)
    {
    }
}
