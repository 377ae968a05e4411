/*
 * Catalogue item whose constructor only forwards its JSON, category War.
 */
using SimpleJson;

public class ItemStamina : Item
{
    public ItemStamina(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.War)
    {
    }
}
