/*
 * Catalogue item filed under Speedup, adding nothing to Item's fields.
 */
using SimpleJson;

public class ItemSpeedUp : Item
{
    public ItemSpeedUp(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Speedup)
    {
    }
}
