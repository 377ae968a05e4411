/*
 * Catalogue item built from JSON by Item, filed under War.
 */
using SimpleJson;

public class ItemBookOfWarPack : Item
{
    public ItemBookOfWarPack(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.War)
    {
    }
}
