/*
 * Treasure category; unlike ItemResource it reads no "type" resource id.
 */
using SimpleJson;

public class ItemResourcePack : Item
{
    public ItemResourcePack(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Treasure)
    {
    }
}
