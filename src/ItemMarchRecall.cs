/*
 * Catalogue item whose constructor files it under the War category.
 */
using SimpleJson;

public class ItemMarchRecall : Item
{
    public ItemMarchRecall(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.War)
    {
    }
}
