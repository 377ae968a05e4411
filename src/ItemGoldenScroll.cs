/*
 * Catalogue item that adds no fields and is filed under Special.
 */
using SimpleJson;

public class ItemGoldenScroll : Item
{
    public ItemGoldenScroll(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
