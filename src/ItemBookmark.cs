/*
 * Catalogue item whose constructor places it in the Special category.
 */
using SimpleJson;

public class ItemBookmark : Item
{
    public ItemBookmark(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
