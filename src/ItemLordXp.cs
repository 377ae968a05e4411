/*
 * Catalogue item whose constructor only forwards its JSON, category Special.
 */
using SimpleJson;

public class ItemLordXp : Item
{
    public ItemLordXp(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
